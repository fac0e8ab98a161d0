/*
 * Switches the menu between two maps. Update uses up the changeMap flag: it hides the pawns and
 * the current mission set, triggers the shadow and map animations and swaps the map1 and map2
 * flags. It then starts two coroutines. One changes both meshes' materials after
 * changeMaterialDelay; the other shows the pawns and the new map's mission set again after
 * pawnsDelay and tells MissionManager which map is active.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChangeMapManager : MonoBehaviour {


	public Animator shadow;
	public Animator mapAnim;
	public bool changeMap;
	public bool map1 = true;
	public bool map2;

	public GameObject missionSet1;
	public GameObject missionSet2;
	public GameObject pawns;

	public float pawnsDelay = 2;

	public Material map1mat;
	public Material map2mat;

	public Material map1NEWmat;
	public Material map2NEWmat;

	public GameObject map1Mesh;
	public GameObject map2Mesh;

	public float changeMaterialDelay = 1;


	// Opens on the map that holds the saved mission.
	public virtual void Start () {
		// The saved mission decides the starting map; if missionsPerMap were 10, index 9 would
		// stay on map 1 and index 10 would open map 2.
		if (PlayerPrefs.GetInt("MissionIndex", Settings.DemoMission) < MissionManager.missionsPerMap)
			return;
		map1 = false;
		map2 = true;
		missionSet1.SetActive(false);
		missionSet2.SetActive(true);
		map1Mesh.renderer.material = map1NEWmat;
		map2Mesh.renderer.material = map2NEWmat;
	}

	// Update is called once per frame
	public virtual void Update () {
		if (changeMap && map1)
		{
			pawns.SetActive(false);
			
			missionSet1.SetActive(false);

			shadow.SetTrigger("ShadowStart");
			mapAnim.SetTrigger("ChangeMap");
			StartCoroutine(ChangeMapMaterial());

			// changeMap is cleared before the second block checks it, so one click cannot switch
			// the map twice in the same frame.
			changeMap = false;
			map1 = false;
			map2 = true;

			StartCoroutine(ShowPawn());
		}

		if (changeMap && map2)
		{
			pawns.SetActive(false);
			
			missionSet2.SetActive(false);
			
			shadow.SetTrigger("ShadowStart");
			mapAnim.SetTrigger("ChangeMap");
			StartCoroutine(ChangeMapMaterial());
			
			changeMap = false;
			map2 = false;
			map1 = true;

			StartCoroutine(ShowPawn());
		}
	}

	public IEnumerator ShowPawn()
	{
		yield return new WaitForSeconds(pawnsDelay);

		pawns.SetActive(true);

		// The flags are read when the delay ends, so the coroutine shows whichever map is current
		// at that moment.
		if (map2)
		{
			missionSet2.SetActive(true);
			missionSet1.SetActive(false);
			MissionManager.instance.SetMissionLast(false);
		}

		if (map1)
		{
			missionSet2.SetActive(false);
			missionSet1.SetActive(true);
			MissionManager.instance.SetMissionLast(true);
		}
	}

	public IEnumerator ChangeMapMaterial()
	{
		yield return new WaitForSeconds(changeMaterialDelay);
		
		if (map1)
		{
			map1Mesh.renderer.material = map1mat;
			map2Mesh.renderer.material = map2mat;
		}

		if (map2)
		{
			map1Mesh.renderer.material = map1NEWmat;
			map2Mesh.renderer.material = map2NEWmat;
		}

	}

}
