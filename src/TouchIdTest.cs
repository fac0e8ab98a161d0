/*
 * Each frame, logs the touch count and every touch's finger ID and screen position.
 */
using UnityEngine;

[System.Serializable]
public class TouchIdTest : MonoBehaviour {
   public void Update () {
	 string s = "Touches["+Input.touchCount+"]: ";
	 foreach (Touch t in Input.touches) {
		s+="ID:"+t.fingerId+" pos:"+t.position+",  ";
	 }
	 Debug.Log(s);
	}
}
