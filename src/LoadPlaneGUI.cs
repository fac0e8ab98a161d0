/*
 * In Awake, builds this plane's HUD. It adds RadarArrows if absent, instantiates the PlaneGUI
 * prefab, and passes in the airplane, cannon and camera before the prefab's Start wires them. The
 * user control then takes the HUD's joystick.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LoadPlaneGUI : MonoBehaviour
{
	public Airplane airplane;
	public Cannon cannon;
	public UserPlaneControl control;
	public Camera _camera;
	
	public virtual void Awake()
	{
		if((RadarArrows)GetComponent(typeof(RadarArrows)) == null) gameObject.AddComponent(typeof(RadarArrows));
		GameObject guiSelfDrive = (GameObject)Instantiate(Resources.Load("PlaneGUI"));
		GUI2D gui2d = (GUI2D)guiSelfDrive.GetComponent(typeof(GUI2D));
		gui2d.airplane = airplane;
		gui2d.cannon = cannon;
		if(_camera == null) _camera = this.camera;
		gui2d._camera = _camera;
		if(control == null) control = (UserPlaneControl)FindObjectOfType(typeof(UserPlaneControl));
		control.joystick = gui2d.joystick;
	}
}
