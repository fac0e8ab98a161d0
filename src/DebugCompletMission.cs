/*
 * Adds an editor context menu action that runs PlanesManager's mission-ending coroutine.
 */
using UnityEngine;

[System.Serializable]
public class DebugCompletMission : MonoBehaviour {

	public DebugCompletMission () {
	}

	[ContextMenu ("CompleteMission")]
	public virtual void CompleteMission () {
		StartCoroutine (PlanesManager.instance.EndMission());
	}
}
