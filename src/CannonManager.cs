/*
 * Forwards a target or party to every object in cannon through SendMessage, so each receiver
 * handles it by method name.
 */
using UnityEngine;

[System.Serializable]
public class cannonManager : MonoBehaviour {
	public GameObject[] cannon;

	public void Start () {
	}

	public void SetTarget (GameObject t) {
		for (int i=0; i<cannon.Length; i++) cannon[i].SendMessage("SetTarget",t);
	}

	public void SetParty (int p) {
		for (int i=0; i<cannon.Length; i++) cannon[i].SendMessage("SetParty",p);
	}
}
