/*
 * Hub of the co-op HUD. Start moves it to the scene root at the origin, then hands the cannon and
 * airplane to the widgets. In scout co-op it gives the mode button all its references; otherwise
 * it destroys the button.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class GUI2DCoop : MonoBehaviour
{
	[NonSerialized]
	public
	static GUI2DCoop instance;
	
	public bool scoutCoop;
	
	public GameObject hidable;
	public Cannon cannon;
	public Airplane airplane;
	public UserPlaneControl userPlaneControl;
	public CannonRotation cannonRotation;
	public AirplaneBoyance airplaneBoyance;
	public GameObject headCannon;
	public GameObject headScout;
	public ReloadIcon reloadIcon;
	public ReloadDisc reloadDisc;
	public AttackIcon attackIcon;
	public Throttle throttle;
	public AmmoLabel ammoLabel;
	public ColorByAmmo colorByAmmo;
	public ColorByAmmoText colorByAmmoText;
	public AirplaneHP airplaneHP;
	public MyJoystick joystick;
	public ChangeModeButton changeMode;
	
	public virtual void Awake()
	{
		instance = this;
	}
	
	public virtual void Start()
	{
		transform.parent = null;
		transform.position = Vector3.zero;
		// After unparenting, root is this object itself, so this resets its own rotation.
		transform.root.rotation = Quaternion.identity;
		
		reloadIcon.cannon = cannon;
		reloadDisc.cannon = cannon;
		attackIcon.cannon = cannon;
		// The throttle and mode button are optional in this layout, so both are null-checked.
		if(throttle != null) throttle.airplane = airplane;
		colorByAmmo.plane = cannon;
		colorByAmmoText.plane = cannon;
		ammoLabel.cannon = cannon;
		airplaneHP.plane = airplane;
		
		if(changeMode != null) changeMode.airplaneBoyance = airplaneBoyance;
		if(scoutCoop)
		{
			// Falls back to any UserPlaneControl in the scene and gives it this HUD's joystick.
			if(userPlaneControl == null) userPlaneControl = (UserPlaneControl)FindObjectOfType(typeof(UserPlaneControl));
			if(userPlaneControl) userPlaneControl.joystick = joystick;
			changeMode.userPlaneControl = userPlaneControl;
			changeMode.cannonRotation = cannonRotation;
			changeMode.headCannon = headCannon;
			changeMode.headScout = headScout;
			changeMode.airplane = airplane;
		}
		else
		{
			// Without scout co-op there is no mode switching, so the button's whole object is
			// removed.
			if(changeMode) Destroy(changeMode.gameObject);
		}
	}
	
}
