/*
 * Accepts a SetParty call with an integer and does nothing with it.
 */
using UnityEngine;

public class FakeReceiver_SetParty : MonoBehaviour {

	public virtual void SetParty (int i) {
	}
}
