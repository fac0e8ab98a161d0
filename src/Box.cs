/*
 * Moves the assigned kula object along world x by one unit per second of elapsed frame time.
 */
using UnityEngine;

[System.Serializable]
public class box : MonoBehaviour {

	public GameObject kula;

	public void Start() {
	}

	public void OnCollisionEnter( ) {
	}

	public void Update () {
		Vector3 position = kula.transform.position;
		position.x=position.x+Time.deltaTime;
		kula.transform.position = position;
	}
}
