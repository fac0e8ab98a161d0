/*
 * Hub of the single-player HUD. Awake publishes this instance statically, and Start hands the
 * assigned cannon, airplane and camera to each widget. LoadPlaneGUI sets these fields right after
 * instantiating, which is before Start runs, so the widgets receive those values.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class GUI2D : MonoBehaviour
{
	[NonSerialized]
	public
	static GUI2D instance;
	
	public GameObject hidable;
	
	public Cannon cannon;
	public Airplane airplane;
	public Camera _camera;
	public ReloadIcon reloadIcon;
	public ReloadDisc reloadDisc;
	public AttackIcon attackIcon;
	public Throttle throttle;
	public AmmoLabel ammoLabel;
	public ColorByAmmo colorByAmmo;
	public ColorByAmmoText colorByAmmoText;
	public AirplaneHP airplaneHP;
	public MyJoystick joystick;
	public ScopeCamera scope;
	
	public virtual void Awake()
	{
		instance = this;
	}
	
	public virtual void Start()
	{
		reloadIcon.cannon = cannon;
		reloadDisc.cannon = cannon;
		attackIcon.cannon = cannon;
		throttle.airplane = airplane;
		colorByAmmo.plane = cannon;
		colorByAmmoText.plane = cannon;
		ammoLabel.cannon = cannon;
		airplaneHP.plane = airplane;
		scope._camera = _camera;
	}
	
}
