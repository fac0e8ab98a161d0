/*
 * Fills a twenty-entry array with missions 1 to 20. Missions that don't exist are left null.
 */
using UnityEngine;

public class LevelConfigTest : MonoBehaviour {

	public LevelConfigParam[] missions;

	public virtual void Start () {
		missions = new LevelConfigParam[20];

		for( int i = 0; i < 20; i++ )
			missions[i] = LevelConfig.Instance().GetLevel(i);
	}
}
