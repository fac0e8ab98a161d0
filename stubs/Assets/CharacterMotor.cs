// Stand-in for Unity's standard assets: CharacterMotor, which walks its object along
// inputMoveDirection along the ground each frame.
namespace UnityEngine
{
	public class CharacterMotor : MonoBehaviour
	{
		public Vector3 inputMoveDirection = Vector3.zero;
		public float maxForwardSpeed = 3;

		void Update()
		{
			// Walks on the ground: the height stays whichever way the input points.
			Vector3 move = inputMoveDirection;
			move.y = 0;
			transform.position += move * maxForwardSpeed * Time.deltaTime;
		}
	}
}
