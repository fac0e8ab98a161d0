/*
 * On awake, makes sure an object named Player exists, stores it in playerGO, then removes this
 * component. If no Player exists, it loads PlayerN from resources, where N is playerId or the
 * saved plane index plus one. In 2D mode it prefers a _2D variant, and it moves the new player to
 * PlayerStart when that object exists.
 */
using UnityEngine;

public class LoadPlayer : MonoBehaviour {

	[System.NonSerialized]
	public static GameObject playerGO;

	public int playerId;

	public virtual void Awake () {
		int index = 1;

		if( playerId == 0 ){
			if( PlayerPrefs.HasKey( "PlaneIndex" ) )
				index = PlayerPrefs.GetInt( "PlaneIndex" ) + 1;
		}
		else
			index = playerId;
		
		GameObject obj = GameObject.Find( "Player" );
		if( obj == null ){
			string playerName = "Player" + index;

			if( !Settings.mode3D && Resources.Load( playerName + "_2D"  ) != null )
				playerName += "_2D";		


			Debug.Log( "Player: " + playerName );
			obj = Object.Instantiate( Resources.Load(playerName), new Vector3(0, 200,-500), Quaternion.identity ) as GameObject;
			obj.name = "Player"; 

			GameObject playerStart = GameObject.Find("PlayerStart");
			if(playerStart){
				obj.transform.position = playerStart.transform.position;
				obj.transform.rotation = playerStart.transform.rotation;
			}
		}

		playerGO = obj;

		Destroy( this );
	}
}
