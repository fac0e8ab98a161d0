/*
 * Confirm button for the start settings. Awake destroys both Lite screens and keeps the first-run
 * screen only while no GameMode has been saved. A click saves arcade mode (0) if nothing was
 * stored, fades out and loads the hangar scene after one second.
 */
using UnityEngine;

[System.Serializable]
public class StartSettingsConfirmButton : MonoBehaviour
{
    public GameObject startSettingScreen;
    public GameObject startSettingScreenLite;
    public GameObject settingScreen;
    public GameObject settingScreenLite;

    public virtual void Awake() {
        Destroy(settingScreenLite);
        Destroy(startSettingScreenLite);
        if(!PlayerPrefs.HasKey("GameMode")) Destroy(settingScreen);
        else Destroy(startSettingScreen);
    }

    public virtual void OnMouseDown() {
        GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
        if(!PlayerPrefs.HasKey("GameMode")) {
            PlayerPrefs.SetInt("GameMode", 0);
            PlayerPrefs.Save();
        }

        (FindObjectOfType(typeof(FadeInOut)) as FadeInOut).FadeOut(1.1f);
        StartCoroutine(SceneLoader.Load("hangar", 1f));
    }
}
