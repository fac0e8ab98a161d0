/*
 * On Awake, counts the consecutive active missions starting from mission 0. Each plane whose
 * required count is met gets the grade achievement progress. The first time a plane qualifies, it
 * is also marked unlocked in PlayerPrefs and a popup is queued. The popup waits briefly, and if
 * the achievement window is open it sets the static unlockWindow flag instead of appearing.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class UnlockPlanes : MonoBehaviour {
	public int[] missionsToUnlock;

	public GameObject popupWindow;
	public GameObject achievementWindow;

	static public bool unlockWindow = false;

	[SerializeField]
	public int count;
	public int selectPlane;

	static public UnlockPlanes instance;

	public void Awake() {
		instance = this;

		int ccount = 0;
		// Counting stops at the first inactive mission: if missions 0, 1 and 3 are active, ccount
		// is 2.
		for (int m=0; m<20; m++) {
			if (MissionManager.IsMissionActive(m))
				ccount = ccount + 1;
			else
				break;
		}

	    count = 0;
		for (int i=0; i< missionsToUnlock.Length; i++){

			if (missionsToUnlock[i]<=ccount) {

				int isUnlocked	=	PlayerPrefs.GetInt("PlaneUnlocked"+i, 0);
				if (isUnlocked == 0) {
					PlayerPrefs.SetInt("PlaneUnlocked"+i, 1);
					PlayerPrefs.Save();
					StartCoroutine(ShowPopup());
				}

				AchievementManager.Instance().SetProgress("ach_id_grade_"+(i+1), count); // grade

				// Plane 0 is never counted, and each grade is reported before the increment; three
				// qualifying planes report grades 0, 0 and 1 and leave count at 2.
				if (i>0) count++;
			}
		}

		AchievementManager.Instance().SetProgress("ach_id00_unlockplane", count); // unlock a plane
		AchievementManager.Instance().SetProgress("ach_id01_unlockallplanes", count); // unlock all
	}

	[ContextMenu ("ShowPopup")]
	public IEnumerator ShowPopup() {
		yield return new WaitForSeconds (0.55f);
		if (achievementWindow.activeSelf) UnlockPlanes.unlockWindow = true;
		else popupWindow.SetActive(true);
	}

	public bool IsPlaneLocked(int i) {
		return false;
	}

	[ContextMenu ("SelectPlane")]
	public void SelectPlane() {
		PlayerPrefs.SetInt("PlaneIndex", selectPlane);
		PlayerPrefs.Save();
	}


}
