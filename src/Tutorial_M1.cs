/*
 * Runs the 3D tutorial as a state machine. Update calls Idle once the scheduled time, pushed back
 * by any paused time, has passed. Each step either shows a translated prompt and advances, or
 * polls the head or plane orientation or the balloon's HP and advances when the condition holds.
 * Every step sets its own next wake-up time.
 */
using UnityEngine;

[System.Serializable]
public class Tutorial_M1 : MonoBehaviour {
	Transform pHead;
	Transform pPlane;
	GameObject pBaloon;
	public TextMesh pText;

	int state;
	float time;
	float timePaused;
	Vector3 forward;


	public void Start () {


		// Destroy takes effect at the end of the frame, so the rest of Start still runs; in 2D
		// mode both the text and this component are removed.
		if(Settings.mode3D==false) {
			Destroy(pText.gameObject);
			Destroy(this);
		}

		pText.text = "";
		time	=	Time.time;
	}

	public void Update () {
		// Paused time is added to the deadline so a pause does not shorten a step: a step due at
		// 11 that is paused for 2 s fires just after 13.
		if (Settings.pause) timePaused+=Time.deltaTime;
		else {
			if (time+timePaused<Time.time) {
				   Idle();
				   timePaused=0;
			}
		}

		// The prompt is hidden while the game is paused.
		pText.renderer.enabled = !Settings.pause;


	}

	public void Idle () {
		// greatDelay holds a praise message, delay holds an instruction, and smallDelay is the
		// polling interval for a waiting check.
		float greatDelay = 1.5f;
		float delay = 1.0f;
		float smallDelay = 0.3f;
		float dot = 0;
		switch (state) {

		case 0:
			pText.text = Trl.Get("tTutorial_Welcome");

			// The text follows the main camera, 3 units ahead of it. The camera's parent serves as
			// the head and the head's parent as the plane.
			Transform cam = Camera.main.transform;
			pText.transform.parent = cam;
			pText.transform.localPosition = new Vector3(0,0.5f,3);
			pText.transform.rotation = cam.transform.rotation;


			pHead = cam.parent;
			pPlane = pHead.parent;


			state++;
			time	=	Time.time+3;

		break;

		case 1:
			pText.text = Trl.Get("tTutorial_1");
			state++;
			time	=	Time.time+delay;
		break;

	//флаг
		case 2: // вращайте головой чтобы крылья были паралельны экрану

			// A dot above 0.9 means the head faces within about 26 degrees of the plane's nose.
			dot = Vector3.Dot(pPlane.forward,pHead.forward) ;

                  if(dot > 0.9f)
                          state++;

			time	=	Time.time+smallDelay;
		break;

		case 3:
			pText.text = Trl.Get("tTutorial_Good");
			state++;
			time	=	Time.time+greatDelay;
		break;

	//флаг
		case 4: // Смотреть вверх пока неисчезнет надпись
			pText.text = Trl.Get("tTutorial_Up");
			state++;
			time	=	Time.time+delay;
		break;
		case 5:
			// The dot with world up is the sine of the nose pitch, so a value above 0.3 means
			// roughly 17.5 degrees nose up.
			dot = Vector3.Dot(pPlane.forward, Vector3.up) ;
            if(dot > 0.3f) state++;
			time	=	Time.time+smallDelay;
		break;

		case 6:
			// A short 0.1 s gap before the next instruction.
			state++;
			time	=	Time.time+0.1f;
		break;
//флаг
		case 7: // Смотреть вниз пока неисчезнет надпись
			pText.text = Trl.Get("tTutorial_Down");
			state++;
			time	=	Time.time+delay;
		break;
		case 8:
			dot = Vector3.Dot(pPlane.forward, Vector3.up) ;
            if(dot < -0.3f) state++;
			time	=	Time.time+smallDelay;
		break;

		case 9:
			state++;
			time	=	Time.time+0.1f;
		break;

//флаг
		case 10: // Смотрите прямо ,не вниз не вверх, а прямо.
			pText.text = Trl.Get("tTutorial_Flat");
			state++;
			time	=	Time.time+delay;
		break;
		case 11:
			dot = Vector3.Dot(pPlane.forward, Vector3.up) ;
			// Level here means within about 5.7 degrees of horizontal.
			if((Mathf.Abs(dot) < 0.1f)) state++;
			time		=	Time.time+smallDelay;
		break;
		case 12:
			pText.text = Trl.Get("tTutorial_Good");
			state++;
			time	=	Time.time+greatDelay;
		break;
		case 13:
			// Stores the current heading so that case 14 can measure the turn from it.
			forward = pPlane.forward;
			pText.text = Trl.Get("tTutorial_Turn");
			state++;
			time	=	Time.time+delay;
		break;
		case 14:
			dot = Vector3.Dot(pPlane.forward, forward) ;
			// A negative dot means the nose has swung more than 90 degrees away from the stored
			// heading.
			if(dot < 0) state++;
			time	=	Time.time+smallDelay;
		break;
		case 15:
			pText.text = Trl.Get("tTutorial_Good");
			state++;
			time	=	Time.time+greatDelay;
		break;
		case 16:
			pText.text = Trl.Get("tTutorial_LookBack");
			state++;
			time	=	Time.time+delay;
		break;
		case 17:
			dot = Vector3.Dot(pPlane.forward,pHead.forward) ;
			// The head must face within about 26 degrees of straight behind the nose.
			if(dot < -0.9f) state++;
			time	=	Time.time+smallDelay;
		break;

		case 18:
			pText.text = Trl.Get("tTutorial_Good");
			state++;
			time	=	Time.time+greatDelay;
		break;
		case 19:
			pText.text = Trl.Get("tTutorial_1");
			state++;
			time	=	Time.time+delay;
		break;
		case 20:
			dot = Vector3.Dot(pPlane.forward,pHead.forward) ;
			if(dot > 0.9f) state++;
			time	=	Time.time+smallDelay;
		break;

		case 21:
			pText.text = Trl.Get("tTutorial_Good");
			state++;
			time	=	Time.time+greatDelay;
		break;


		case 22:
			// Finds the spawned balloon by its clone name; cases 23 and 26 read its Baloon HP.
			pBaloon = GameObject.Find("baloonEs(Clone)");

			pText.text = Trl.Get("tTutorial_Shoot1");
			state++;
			time	=	Time.time+delay;
		break;
		case 23:
			if (pBaloon.GetComponent<Baloon>().HP < 500) state++;
			time	=	Time.time+smallDelay;
		break;

		case 24:
			pText.text = Trl.Get("tTutorial_Good");
			state++;
			time	=	Time.time+greatDelay;
		break;

		case 25:
			pText.text = Trl.Get("tTutorial_Shoot2");
			state++;
			time	=	Time.time+delay;
		break;
		case 26:
			if (pBaloon.GetComponent<Baloon>().HP < 1) state++;
			time	=	Time.time+smallDelay;
		break;

		case 27:
			pText.text = Trl.Get("tTutorial_Good");
			state++;
			time	=	Time.time+greatDelay;
		break;

		case 28:
			pText.text = Trl.Get("tMissionAccomplished");
			state++;
			// Holds the final message for 50 s. State 29 matches no case, so later Idle calls do
			// nothing.
			time	=	Time.time+50;

		break;

		default:
		break;
		}
	}
}
