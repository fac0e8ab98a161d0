/*
 * Drives the 2D menu camera head toward targetPosition and is removed in 3D mode. On first launch,
 * when no GameMode key exists, it snaps to positions[3] and skips the shop popup. Update either
 * eases toward the target each frame or follows a timed route from startPosition. The static flag
 * lets the shop popup open at most once per run.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class PlayerPositionsInMenu:MonoBehaviour
{
	public Transform[] positions;
	public GameObject[] arrowScreens;
	public Transform head;
	public Transform targetPosition;
	public float applySpeed;
	bool afterInitialRoute;
	public Transform startPosition;
	public float routeTime;
	float routeTimeLeft;
	public GameObject shopPlanesPopup;
	[System.NonSerialized]
	public static bool shopPlanesPopupShowed;
	
	
	public PlayerPositionsInMenu() 
	{
		applySpeed = 1f;
		afterInitialRoute = true;
		routeTime = 2f;
	}
	
	public virtual void Start ()
	{
		if (Settings.mode3D)
			Destroy(this);
		else{
			bool firstStart = false;
			if (!PlayerPrefs.HasKey("GameMode")){
				targetPosition = positions[3];
				head.position = targetPosition.position;
				head.rotation = targetPosition.rotation;
				firstStart = true;
			}
			else
			if (!afterInitialRoute){
				head.position = startPosition.position;
				head.rotation = startPosition.rotation;
				routeTimeLeft = routeTime;
			}
			
			Settings.showLite = false;
			if (!firstStart)
				ShowShopPlanePopup();
		}
	}
	
	public virtual void ShowShopPlanePopup()
	{
		if (!shopPlanesPopupShowed){
			shopPlanesPopupShowed = true;
			shopPlanesPopup.SetActive(true);
		}
	}
	
	public virtual void Update ()
	{	
		if (afterInitialRoute){
			// Moving a fixed share of the remaining gap each frame gives an easing curve:
			// applySpeed 1 at 60 fps closes about 1.7% per frame.
			head.position = Vector3.Lerp(head.position, targetPosition.position, Time.deltaTime * applySpeed);
			head.rotation = Quaternion.Slerp(head.rotation, targetPosition.rotation, Time.deltaTime * applySpeed);
		}
		else{
			routeTimeLeft -= Time.deltaTime;
			if (routeTimeLeft < 0)
				afterInitialRoute = true;
			// The fraction of route time elapsed: with routeTime 2 and 0.5 s left, the head sits
			// at 0.75 of the way.
			head.position = Vector3.Lerp(startPosition.position, targetPosition.position, (routeTime - routeTimeLeft)/routeTime);
			head.rotation = Quaternion.Slerp(startPosition.rotation, targetPosition.rotation, routeTime - routeTimeLeft * 2 + 1);
		}
	}
	
	public virtual IEnumerator SetArrowGroup(GameObject go)
	{
		// Every group is hidden during the 1.5 s camera move, then only the chosen one is shown.
		foreach(GameObject g in arrowScreens)
			g.SetActive(false);
		
		yield return new WaitForSeconds(1.5f);
		go.SetActive(true);
	}
}
