/*
 * On awake, instantiates the MissionSettings prefab for the saved mission index plus one, so index
 * 0 loads Mission1.
 */
using UnityEngine;

public class LoadMissionSettings : MonoBehaviour {

	readonly int addIndex ;

	public LoadMissionSettings(){
		addIndex = 1;
	}

	public virtual void Awake () {
		Object.Instantiate( Resources.Load( "MissionSettings/Mission"+ ( PlayerPrefs.GetInt( "MissionIndex", 0) + addIndex )) );

	}
}
