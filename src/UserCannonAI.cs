/*
 * After one second, polls every 0.3 s while a PlanesManager was found on Scripts and the game is
 * not paused. On each poll it asks for a plane in a cone along the barrel and passes that target
 * and this party to every cannon.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class UserCannonAI : MonoBehaviour {
	public Transform barrel;
	public Cannon[] cannon;
	private GameObject pTarget;
	private int party = 1;
	private PlanesManager script;

	public void Start() {

		GameObject scriptsGO = GameObject.Find("Scripts");
		if (scriptsGO) script = scriptsGO.GetComponent<PlanesManager>();

		StartCoroutine(FindTarget());
	}


	public IEnumerator FindTarget() {
		yield return new WaitForSeconds(1);
		while (true) {
			yield return new WaitForSeconds (0.3f);

			if (script && !Settings.pause) {
				pTarget = script.GetPlaneInCone(barrel.position, barrel.forward, 0.98f, 255-party);

				for (int i=0; i<cannon.Length; i++) {
						cannon[i].SetTarget(pTarget);
						cannon[i].party = party;
				}
			}
		}
	}

}
