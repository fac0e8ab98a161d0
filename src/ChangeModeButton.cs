/*
 * Switches the player between cannon mode and scout mode. Each switch enables the matching control
 * scripts and head object and points the radar arrows at that head's camera. A touch that begins
 * inside the button's box collider flips the mode. The touching finger's id is kept in a static
 * field so other touch handlers can skip it through ValidateTouch until the finger lifts. Start
 * fills any missing references before the first UpdateSelection.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ChangeModeButton : MonoBehaviour
{
	public bool cannonSelected = true;
	public UserPlaneControl userPlaneControl;
	public CannonRotation cannonRotation;
	public GameObject headCannon;
	public GameObject headScout;
	public Airplane airplane;
	public AirplaneBoyance airplaneBoyance;
	public RadarArrows radarArrows;
	public Camera cameraScout;
	public Camera cameraCannon;
	
	public virtual void Start()
	{
		if(radarArrows == null) radarArrows = (RadarArrows)FindObjectOfType(typeof(RadarArrows));	
		if(cameraScout == null) cameraScout = headScout.transform.FindChild("Camera C").camera;
		if(cameraCannon == null) cameraCannon = headCannon.transform.FindChild("Camera C").camera;
		UpdateSelection();
	}
	
	public virtual void UpdateSelection()
	{
		userPlaneControl.enabled = !cannonSelected;
		cannonRotation.enabled = cannonSelected;
		airplaneBoyance.enabled = cannonSelected;
		
		headCannon.SetActive(cannonSelected);
		headScout.SetActive(!cannonSelected);
		
		radarArrows.cam = !cannonSelected ? cameraScout : cameraCannon;
	}
	
	
	/// <summary>
	/// Shared by every instance. A value of -1 means no finger is currently on the button.
	/// </summary>
	[NonSerialized]
	private static int fingerId = -1;
	public BoxCollider collid = null;
	
	public virtual void Awake()
	{
		collid = (BoxCollider)GetComponent(typeof(BoxCollider));
	}
	
	public virtual void Update()
	{
		// In cannon mode, the plane gets zero joystick input every frame.
		if(cannonSelected) airplane.SetJoystick(Vector2.zero);
		var valid = false;
		foreach(var t in Input.touches)
		{
			// Keeps the claim alive while the claiming finger is still down, whatever its phase.
			if(t.fingerId == fingerId) valid = true;
			if(t.phase != TouchPhase.Began) continue;
			
			var cam = PlanesManager.GetGUICam();
			// Depth 3 puts the point in front of the GUI camera so it can be tested against the
			// collider's bounds.
			var pos = cam.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 3));
			if(collid.bounds.Contains(pos))
			{
				Execute();
				fingerId = t.fingerId;
				valid = true;
				break;
			}
		}
		if(!valid) fingerId = -1;
	}
	
	public virtual void OnMouseDown()
	{
		// Mouse clicks toggle the mode only when running in the macOS editor. Elsewhere, the touch
		// path in Update does it.
		if(Application.platform == RuntimePlatform.OSXEditor)
		Execute();
		
	}
	
	public virtual void Execute()
	{
		cannonSelected = !cannonSelected;
		UpdateSelection();
	}
	
	public static bool ValidateTouch(Touch touch)
	{
		return touch.fingerId != fingerId;
	}
		
}
