/*
 * Context-menu actions that load or apply the mission complete time through MissionManager and log
 * the resulting static value.
 */
using UnityEngine;

[System.Serializable]
public class MissionCompleteTimeTest : MonoBehaviour {

   [ContextMenu ("LoadTime")]
   public void LoadTime() {
	   MissionManager.LoadMissionCompleteTime();
       Debug.Log("Time loaded: " + MissionManager.missionCompleteTime);
   }

   [ContextMenu ("ApplyTime")]
   public void ApplyTime()  {
	   MissionManager.ApplyMissionCompleteTime();
	   Debug.Log("Time saved: " + MissionManager.missionCompleteTime);
   }

}
