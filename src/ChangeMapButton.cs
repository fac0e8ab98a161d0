/*
 * On click, sets the manager's changeMap flag, which its Update acts on.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMapButton : MonoBehaviour {



	public ChangeMapManager changeMapMan;

	public virtual void OnMouseDown()
	{
		changeMapMan.changeMap = true;
	}
}
