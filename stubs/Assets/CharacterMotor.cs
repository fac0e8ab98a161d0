// Stand-in for Unity's standard assets: CharacterMotor, which walks its object along
// inputMoveDirection each frame.
namespace UnityEngine
{
	public class CharacterMotor : MonoBehaviour
	{
		public Vector3 inputMoveDirection = Vector3.zero;
		public float maxForwardSpeed = 3;

		void Update()
		{
			transform.position += inputMoveDirection * maxForwardSpeed * Time.deltaTime;
		}
	}
}
