// Stand-in for the head-tracking plug-in (OpenDiveSensor): the device is not here, so the host's
// `look` sets the rotation of the object that carries it; in 2D the game sends
// OpenDiveSensorDestroy and the tracker goes.
using UnityEngine;

public class OpenDiveSensor : MonoBehaviour
{
	public void OpenDiveSensorDestroy() { Destroy(this); }
}
