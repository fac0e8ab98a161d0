/*
 * A dwell-activated button. While isHit is true, Update grows it toward scaleFactor times its
 * resting size and fills fButtonFill; when the fill reaches 1, it resets and runs ExecuteCommand.
 * ExecuteCommand plays a click sound, then either loads a scene or does the following: asks the
 * interface to transition, toggles or selects a checkbox, sends the configured message with one
 * parameter to a target object, switches the listed radio peers off and closes the mission
 * interface. Radio peers share checkbox state through CheckboxOn and CheckboxOff messages.
 */
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class UI_Button : MonoBehaviour
{
	
	public GameObject transitionScreen;
	public GameObject commandObject;
	public string command = "execute";
	public bool paramTypeInt;
	public bool paramTypeFloat;
	public bool paramTypeString;
	public bool paramTypeObject;
	public int paramInt;
	public float paramFloat;
	public string paramString = string.Empty;
	public GameObject paramObject;
	public GameObject[] radioButtons;
	public GameObject checkbox;
	public bool checkboxOn;
	public bool loadScene;
	public int sceneNum;
	public TextMesh text;
	public bool closeInterface;
	/// <summary>
	/// The button's grandparent, found in Start; it receives TransitionTo messages.
	/// </summary>
	private GameObject UI_interface;
	public float fButtonFill;
	public bool isHit;
	private Vector3 normalScale;
	public float scaleFactor = 1.5f;
	public float scaleSpeed = 2.0f;
	[HideInInspector]
	public float fillSpeed = 1.0f;
	public UI_CircularProgressJS circularProgress;
	public virtual void Start()
	{
		Transform parent = transform.parent;
		if (parent)
		{
			parent = parent.parent;
			if (parent)
			{
				UI_interface = parent.gameObject;
			}
		}
		// A checkbox with no radio group becomes a standalone toggle; a grouped one starts in its
		// configured state.
		if (checkbox)
		{
			if (ReferenceEquals(radioButtons, null) || radioButtons.Length == 0)
			{
				justCheckBox = true;
			}
			else
			{
				if (checkboxOn)
				{
					CheckboxOn();
				}
				else
				{
					CheckboxOff();
				}
			}
		}
		normalScale = transform.localScale;
	}
	
	public virtual void SetText(string t)
	{
		if (text)
		{
			text.text = t;
		}
	}
	
	public virtual void SetColor(Color c)
	{
		text.color = c;
		renderer.material.SetColor("_TintColor", c);
	}
	
	public virtual void ExecuteCommand()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		if (loadScene)
		{
			Application.LoadLevel(sceneNum);
		}
		else
		{
			if (transitionScreen)
			{
				UI_interface.SendMessage("TransitionTo", transitionScreen);
			}
			if (justCheckBox)
			{
				CheckBoxToggle();
			}
			if (command.Length > 0)
			{
				if (!commandObject)
				{
					// Falls back to a scene object named Scripts; if neither exists, the checkbox,
					// radio and close steps below are skipped too.
					commandObject = GameObject.Find("Scripts");
				}
				if (!commandObject)
				{
					return;
				}
				// Only the first flag that is set counts, in the order int, float, string, object;
				// with none set, the message goes without a parameter.
				if (paramTypeInt)
				{
					int paramToSend = paramInt;
					if (justCheckBox)
					{
						// A standalone checkbox sends its new state, already toggled above, as 1
						// or 0 instead of paramInt.
						paramToSend = (checkboxOn != true ? 0 : 1);
					}
					commandObject.SendMessage(command, paramToSend);
				}
				else
				{
					if (paramTypeFloat)
					{
						commandObject.SendMessage(command, paramFloat);
					}
					else
					{
						if (paramTypeString)
						{
							commandObject.SendMessage(command, paramString);
						}
						else
						{
							if (paramTypeObject)
							{
								commandObject.SendMessage(command, paramObject);
							}
							else
							{
								commandObject.SendMessage(command);
							}
						}
					}
				}
			}
			if (checkbox)
			{
				if (!justCheckBox)
				{
					CheckboxOn();
				}
			}
			// Turns off every radio peer, after this button switched itself on just above.
			if (radioButtons.Length > 0)
			{
				int i = 0;
				while (i < radioButtons.Length)
				{
					radioButtons[i].SendMessage("CheckboxOff");
					i++;
				}
			}
			if (closeInterface)
			{
				MissionInterface.Close();
			}
		}
	}
	
	public virtual void CheckboxOn()
	{
		// Disabling the collider keeps a selected option from being triggered again until a peer
		// turns it off.
		checkboxOn = true;
		((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if (checkbox)
		{
			checkbox.SetActive(checkboxOn);
		}
	}
	
	public virtual void CheckboxOff()
	{
		checkboxOn = false;
		((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = true;
		if (checkbox)
		{
			checkbox.SetActive(checkboxOn);
		}
	}
	
	public virtual void CheckBoxToggle()
	{
		checkboxOn = checkboxOn != true;
		if (checkbox)
		{
			checkbox.SetActive(checkboxOn);
		}
	}
	
	/// <summary>
	/// Set in Start when a checkbox has no radio group; clicks then toggle it instead of selecting
	/// it.
	/// </summary>
	private bool justCheckBox;
	public virtual void Update()
	{
		if (isHit)
		{
			fButtonFill += (Time.deltaTime * fillSpeed);
			// Lerping by deltaTime times scaleSpeed eases toward the enlarged size, getting closer
			// each frame without a fixed arrival time.
			transform.localScale = Vector3.Lerp(transform.localScale, normalScale * scaleFactor, Time.deltaTime * scaleSpeed);
			if (fButtonFill >= 1)
			{
				fButtonFill = 0;
				ExecuteCommand();
			}
		}
		else
		{
			transform.localScale = Vector3.Lerp(transform.localScale, normalScale, Time.deltaTime * scaleSpeed);
			// Any break in the hit starts the fill again from zero.
			fButtonFill = 0;
		}
	}
}
