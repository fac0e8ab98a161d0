/*
 * Mode selection on the start screen. Start restores the saved mode (0 means arcade, any other
 * value means simulator) and shows the matching highlight and description. A click compares this
 * gameObject with arcade and simulator to switch the highlights, set Settings.gameMode and save
 * the choice.
 */
using UnityEngine;

[System.Serializable]
public class StartScreenSetMode : MonoBehaviour
{
    public GameObject arcadeDescription;
    public GameObject simulatorDescription;

    public GameObject arcade;
    public GameObject simulator;

    public GameObject arcadeActive;
    public GameObject simulatorActive;

    public virtual void Start() {
        bool arcade = PlayerPrefs.GetInt("GameMode", 0) == 0;
        Settings.gameMode = arcade ? GameMode.Arcade : GameMode.Simulator;
        arcadeActive.SetActive(arcade);
        simulatorActive.SetActive(!arcade);

        arcadeDescription.SetActive(arcade);
        simulatorDescription.SetActive(!arcade);
    }

    public virtual void OnMouseDown() {
        GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
        arcadeActive.SetActive(arcade == gameObject);
        arcadeDescription.SetActive(arcade == gameObject);

        simulatorActive.SetActive(simulator == gameObject);
        simulatorDescription.SetActive(simulator == gameObject);
        // Any clicked object other than arcade selects simulator and saves 1.
        Settings.gameMode = arcade == gameObject ? GameMode.Arcade : GameMode.Simulator;
        PlayerPrefs.SetInt("GameMode", arcade == gameObject ? 0 : 1);
        PlayerPrefs.Save();
    }
}
