// Stand-in for Unity's standard assets: Joystick, an on-screen stick whose position (-1..1 on each
// axis) follows the finger that went down inside its screen rectangle.
namespace UnityEngine
{
	public class Joystick : MonoBehaviour
	{
		public Rect touchZone = new Rect(0, 0, 320, 320);
		public Vector2 position = Vector2.zero;
		int finger = -1;

		void Update()
		{
			position = Vector2.zero;
			foreach (Touch t in Input.touches)
			{
				if (finger < 0 && t.phase == TouchPhase.Began && touchZone.Contains(t.position)) finger = t.fingerId;
				if (t.fingerId != finger) continue;
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { finger = -1; continue; }
				Vector2 center = new Vector2(touchZone.x + touchZone.width / 2, touchZone.y + touchZone.height / 2);
				position = new Vector2(Mathf.Clamp((t.position.x - center.x) / (touchZone.width / 2), -1, 1), Mathf.Clamp((t.position.y - center.y) / (touchZone.height / 2), -1, 1));
			}
		}
	}
}
