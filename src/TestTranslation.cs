/*
 * Each TestTrl call shows the Trl text for the next key in table on the text mesh.
 */
using UnityEngine;

[System.Serializable]
public class TestTranslation : MonoBehaviour {

		public TextMesh text;
		[SerializeField] public int index;
		public string[] table = {"tStart","tTutorial_Welcome","tTutorial_Good","tTutorial_1","tTutorial_Up",
			"tTutorial_Down","tTutorial_Flat","tTutorial_Turn","tTutorial_LookBack","tTutorial_Shoot1",
	"tTutorial_Shoot2", "tMissionAccomplished"};

		public void Start() {
		}

		public void TestTrl( int k ) {
			// index modulo table length wraps round, so with 12 keys an index of 12 shows tStart
			// again.
			text.text = Trl.Get(table[index% table.Length]);
			index++;
		}

}
