/*
 * Turns on one label to match the defeat reason: 0 for killed, 1 for timeout, and 2 to 5 for a
 * destroyed ally, chosen by protect type.
 */
using UnityEngine;

[System.Serializable]
public class DefeatLabel : MonoBehaviour {

	public GameObject[] labels;
	// Use this for initialization
	public virtual void Start () {
		DefeatReason defeatReason = PlanesManager.instance.defeatReason;
		
		// Any other reason or protect type leaves every label hidden, and the matching label must
		// be present in the array.
		if (defeatReason == DefeatReason.Killed)
			labels[0].SetActive(true);
		else if (defeatReason == DefeatReason.TimeOut)
			labels[1].SetActive(true);
		else if (defeatReason == DefeatReason.AllyDestroyed)
		{
			ProtectType protectType = PlanesManager.instance.protectType;
			
			if (protectType == ProtectType.Bomber)
				labels[2].SetActive(true);
			else if (protectType == ProtectType.Bombers)
				labels[3].SetActive(true);
			else if (protectType == ProtectType.Ballon)
				labels[4].SetActive(true);
			else if (protectType == ProtectType.Zeppelin)
				labels[5].SetActive(true);
		}
	}
}
