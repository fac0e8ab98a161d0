/*
 * At start, copies the inspector's hide, quest and party values onto the sibling Targetable; a
 * party of 0 or less leaves its party unchanged.
 */
using UnityEngine;

[System.Serializable]
public class RadarIndicator:MonoBehaviour
{
	public bool hide;
	public bool quest;
	public int party;
	
	public RadarIndicator() 
	{
		quest = true;
	}
	
	public virtual void Start ()
	{
		Targetable t = (Targetable)(GetComponent(typeof(Targetable)));
		t.hide = hide;
		t.SetQuest(quest);
		if (party > 0)
			t.SetParty(party);
	}
}
