/*
 * Draws radar markers for visible Targetable objects over the camera view. Idle refreshes the
 * object list once a second, and Start sizes the markers and loads their textures. OnGUI picks a
 * texture per target, pins off-screen enemy and quest markers to the screen edge through
 * ProjectToEdge, and draws other markers at the target. For visible enemy airplanes it also
 * positions pooled lead-prediction objects under the GUI camera and hides the unused ones after
 * each pass.
 */
using UnityScript.Lang;
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class RadarArrows:MonoBehaviour
{
	public Texture redMark;
	public Texture redMarkQuest;
	public Texture greenMark;
	public Texture greenMarkQuest;
	public Texture predictionMark;
	public Texture goldenMark;
	public float size;
	public float sizeS;
	public bool hoverOnScreen;
	float xCenter;
	float yCenter;
	float halfSize;
	float halfSizeS;
	public float distanceAbove;
	public float blindSpot;
	public float hoverAngle;
	float predictionSize;
	float predictionSizeHalf;
	float screenSlope;
	public Camera cam;
	public Camera guiCam;
	/// <summary>
	/// Parent of spawned prediction objects, found as the Hidable child of guiCam.
	/// </summary>
	Transform hidable;
	Airplane myPlane;
	float angle;
	float cosA;
	float sinA;
	Targetable[] objects;
	float maxDistanceSqr;
	readonly float missileSpeed = 500f;
	readonly float timeToShowNearest = 5f;
	/// <summary>
	/// Counts down while no drawn enemy marker belongs to a plane other than nearestPlane; at zero
	/// or below, OnGUI re-picks the nearest enemy.
	/// </summary>
	float timeToShowNearestLeft;
	/// <summary>
	/// Pool of prediction objects; entries past those used in one repaint are deactivated, not
	/// destroyed.
	/// </summary>
	Array predictionObjects;
	Targetable nearestPlane;
	float minDistance = float.PositiveInfinity;
	
	public RadarArrows() 
	{
		hoverOnScreen = true;
		blindSpot = 0.5f;
		hoverAngle = 45;
		maxDistanceSqr = 4e+06f;
	}
	
	public virtual void Start ()
	{
		if (Settings.mode3D || !Settings.GetMarkers())
		{
			Destroy(this);
		}else
		{
			// Sizes follow screen height: 600 px gives size 60, halfSize 30, sizeS 30 and
			// predictionSize 6.
			size = Screen.height / 10;
			sizeS = size / 2;
			halfSize = size / 2;
			halfSizeS = sizeS / 2;
			predictionSize = size / 10;
			predictionSizeHalf = predictionSize / 2;
			redMark = Resources.Load("RadarArrows/enemy") as Texture;
			redMarkQuest = Resources.Load("RadarArrows/enemy_target") as Texture;
			greenMark = Resources.Load("RadarArrows/ally") as Texture;
			greenMarkQuest = Resources.Load("RadarArrows/ally_target") as Texture;
			predictionMark = Resources.Load("RadarArrows/arrow_on_screen") as Texture;
			goldenMark = Resources.Load("RadarArrows/golden_marker") as Texture;
			// With hoverAngle 45 this is -135 degrees, so cosA and sinA are both about -0.707 and
			// the marker offset points down and to the left in camera space.
			angle = hoverAngle - 180;
			float alpha = angle * 0.017453292f;
			cosA = Mathf.Cos(alpha);
			sinA = Mathf.Sin(alpha);
			// Replaces the constructor value: non-quest targets beyond 1000 units normally get no
			// marker.
			maxDistanceSqr = 1e+06f;
			if (cam == null)
				cam = camera;
			
			if ((myPlane == null)){
				GameObject t = GameObject.Find("Player");
				if (t)
					myPlane =  (Airplane)t.GetComponent(typeof(Airplane));
			}
			
			if (guiCam == null)
				guiCam = PlanesManager.GetGUICam();
			
			hidable = guiCam.transform.FindChild("Hidable");
			predictionObjects = new Array();
			timeToShowNearestLeft = timeToShowNearest;
			// StartCoroutine runs Idle up to its first yield at once, so objects is filled before
			// the first OnGUI.
			StartCoroutine(Idle());
		}
	}
	
	public virtual IEnumerator Idle()
	{
		while (true){
			objects = (Targetable[])(FindObjectsOfType(typeof(Targetable)));
			yield return new WaitForSeconds(1f);
		}
	}
	
	public virtual void OnGUI()
	{
		// Layout and drawing happen only on Repaint, although OnGUI is also called for layout and
		// input events.
		if (Event.current.type.Equals (EventType.Repaint)){
			xCenter = cam.pixelWidth / 2;
			yCenter = cam.pixelHeight / 2;
			screenSlope = cam.pixelHeight / cam.pixelWidth;
			int nextPrediction = 0;
			bool nearestPlanePresent = false;
			// While paused nothing is drawn and nextPrediction stays 0, so the loop below hides
			// every prediction object.
			if (!(Settings.pause)){
				foreach(Targetable t in objects)
				{
					if (t == null)
						continue;
					if (!(t.IsVisible()))
						continue;
					bool isAlly = t.GetParty() == 1;
					bool planeWasChanged = false;
					bool markAsQuest = t.GetQuest();
					float distance = Vector3.SqrMagnitude((LoadPlayer.playerGO.transform.position) - t.transform.position);
					// The nearest enemy is chosen only once the timer has run out; a closer enemy
					// then replaces it.
					if ((!(isAlly)) && (timeToShowNearestLeft <= 0))
					{ //jest przeciwnikiem
						if (nearestPlane == null || distance < minDistance)
						{	
							minDistance = distance;
							if (nearestPlane != t)
								planeWasChanged = true;
							nearestPlane = t;
						}
					}
					if (!(markAsQuest))
					{
						// Non-quest targets beyond the range are skipped unless they are the
						// current nearest plane and it was not switched this pass.
						if (!((distance <= maxDistanceSqr)))
						{ //odleglosc wieksza niz ta widoczna jako wskaznik na U
							if (!((!(planeWasChanged) && t == nearestPlane))) //ale nie ta najblizsza
							{
								continue;
							}
						}
					}
					Vector3 radarVec = cam.transform.right * cosA + (cam.transform.up * sinA);
					Vector3 objectRadarPosition = t.transform.position + (radarVec * distanceAbove);
					Vector3 vec = cam.WorldToViewportPoint(objectRadarPosition);
					// A point behind the camera is mirrored so its marker appears on the side the
					// target lies on.
					if (!((vec.z >= 0)))
					{
						vec.x *= -1;
						vec.y *= -1;
					}
					// Behind-camera points are dropped when the mirrored point falls in the
					// central blindSpot square; with 0.5 that square spans 0.25 to 0.75 on both
					// axes.
					if (vec.z > 0 || (vec.z < 0 && (vec.x > 0.5f + blindSpot/2 || vec.x < 0.5f - blindSpot/2 || vec.y < 0.5f - blindSpot/2 || vec.y > 0.5f + blindSpot/2)))
					{ //punkt nie znajdzie sie w malej scianie
						Texture currentArrow = null;
						if (t.special)
							currentArrow = goldenMark;
						else
						if ((isAlly))
							currentArrow = ((!(markAsQuest))) ? greenMark : greenMarkQuest;
						else
							currentArrow = !(markAsQuest) ? redMark : redMarkQuest;
						float guiX = vec.x * cam.pixelWidth;
						// Viewport y grows upward while GUI y grows downward.
						float guiY = cam.pixelHeight - vec.y * cam.pixelHeight;
						// Enemies and quest targets outside the view get an edge-clamped marker;
						// every other case draws at the projected point when hoverOnScreen is set.
						if ((!isAlly || markAsQuest) && !(((vec.z >= 0 && guiY >= 0 && guiY <= cam.pixelHeight && guiX >= 0 && guiX <= cam.pixelWidth))))
						{ //jesli punkt jest poza kamera	
							float angleFromCenter = CalculateAngle(cam.pixelWidth/2, cam.pixelHeight/2, guiX, guiY);
							Vector2 edgePoint = ProjectToEdge(guiX, guiY);
							Graphics.DrawTexture(new Rect(edgePoint.x - halfSize, edgePoint.y - halfSize, size, size), currentArrow);
							if ((nearestPlane != t))
							{
								if(!isAlly)
									nearestPlanePresent = true;
							}
						}else if ((hoverOnScreen))
						{
							float hoverY = 0;
							float hoverX = 0;
							Graphics.DrawTexture(new Rect(guiX + hoverX - halfSize, guiY - hoverY - halfSize, size, size), currentArrow);
							
							if (nearestPlane != t && !isAlly)
								nearestPlanePresent = true;
							
							if ((GameModeSettings.IsPredictionOn() && !isAlly))
							{
								Airplane tap =  (Airplane)t.GetComponent(typeof(Airplane));
								if (tap)
								{
									GameObject prediction = null;
									// Grows the pool by one when every pooled object is already
									// used this pass; otherwise reuses the next one.
									if (predictionObjects.length == nextPrediction)
									{
										prediction =  Instantiate(Resources.Load("RadarArrows/RadarArrowPrediction")) as GameObject;
										predictionObjects.Add(prediction);
										prediction.transform.parent = hidable;
										prediction.transform.localRotation = Quaternion.identity;
									}else
									{
										prediction =  predictionObjects[ nextPrediction ] as GameObject;
										prediction.SetActive(true);
									}
									float distance2 = Mathf.Sqrt(distance);
									// The lead time is half the flight time: at 1000 units with
									// own speed 100 it is 1000 / 600 × 0.5, about 0.83 s.
									float timeToTarget = (distance2 / (missileSpeed + GetAirplaneSpeed().magnitude)) * 0.5f;
									// Uses velocity relative to the player, so matching speeds put
									// the mark on the target itself.
									Vector3 targetPollution = t.transform.position + ((tap.actualSpeed - GetAirplaneSpeed()) * timeToTarget);
									Vector3 onScreen = cam.WorldToScreenPoint(targetPollution);
									// Re-projected through the GUI camera at the same depth and
									// pushed 20 units along its forward axis.
									prediction.transform.position = guiCam.ScreenToWorldPoint(onScreen) + (guiCam.transform.forward * 20f);
									nextPrediction++;
								}
							}
						}
					}
				}
				// Any drawn enemy other than the nearest plane restarts the five-second wait.
				if (nearestPlanePresent)
					timeToShowNearestLeft = timeToShowNearest;
				else
					timeToShowNearestLeft -= Time.deltaTime;
			}
			while (nextPrediction < predictionObjects.length) {
				GameObject prediction =  predictionObjects[ nextPrediction ] as GameObject;
				prediction.SetActive(false);
				nextPrediction++;
			}
		}
	}
	
	/// <summary>
	/// Returns degrees from the first point to the second, adding 180 when dx is negative, so
	/// results run from -90 to 270: dx -1, dy 0 gives 180.
	/// </summary>
	public virtual float CalculateAngle(float x1, float y1, float x2, float y2)
	{
		float dx = x2 - x1;
		float dy = y2 - y1;
		float radAngle = Mathf.Atan(dy/dx);
		float degAngle = radAngle * 180 / 3.1415927f;
		if (!(dx >= 0))
		{
			degAngle += 180;
		}
		return degAngle;
	}
	
	public virtual Vector2 ProjectToEdge(float x2, float y2)
	{
		float dx = x2 - (cam.pixelWidth/2);
		float dy = y2 - (cam.pixelHeight/2);
		float slope = dy / dx;
		Vector2 dest = new Vector2(0, 0);
		float m;
		m = 0;
		// A direction steeper than the screen's diagonal hits the top or bottom edge, which is
		// inset by halfSize. On an 800×600 camera with halfSize 30, point (400, 900) gives m = 270
		// / 600 = 0.45 and lands at (400, 570). xCenter and yCenter come from OnGUI.
		if (slope > screenSlope || slope < -screenSlope)
		{
			m = (yCenter - halfSize) / dy;
			if (!(dy >= 0))
			{
				dest.y = halfSize;
				m *= -1;
			}else
			{
				dest.y = cam.pixelHeight - halfSize;
			}
			dest.x = xCenter + dx * m;
		}else
		{
			m = (xCenter - halfSize) / dx;
			if (!(dx >= 0)){
				dest.x = halfSize;
				m *= -1;
			}else
			{
				dest.x = cam.pixelWidth - halfSize;
			}
			dest.y = yCenter + dy * m;
		}
		return dest;
	}
	
	public virtual Vector3 GetAirplaneSpeed()
	{
		// Without a player plane, predictions use a zero own velocity.
		return myPlane != null ? myPlane.actualSpeed : Vector3.zero;
	}
}
