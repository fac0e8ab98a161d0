/*
 * Holds game-wide static state and keeps user preferences in PlayerPrefs. Load and Save copy
 * volume, clouds, controls, accelerometer sensitivity and the joystick flags between PlayerPrefs
 * and the static fields, and Load also applies the volume. Sound and markers are read once and
 * cached, while music is read on every call. StartMission resets the score and per-plane kill
 * counters, DestroyPlane increments them and reports achievement progress, and EndMission adds
 * them to stored totals, advances the saved mission index and records stars.
 */
using UnityEngine;

[System.Serializable]
public class Settings : MonoBehaviour {

    #region CONST
    /// <summary>
    /// Each of these keys is shared by a setter and its cached getter, so both touch the same
    /// PlayerPrefs entry.
    /// </summary>
    const string markersKey = "Markers";
    const string soundKey = "Sound";
    #endregion

    #region STATIC_VARIABLES
    public const int DemoMission = 0;
    public const int LastMissionIndex = 20;
    [System.NonSerialized]
    public static bool showLite = true;
    [System.NonSerialized]
    public static int score = 0;
    [System.NonSerialized]
    public static int[] destroyed;
    [System.NonSerialized]
    public static bool pause;
    [System.NonSerialized]
    public static bool mode3D = true;
    [System.NonSerialized]
    public static bool joystick = false;
    [System.NonSerialized]
    public static int controls = 1;
    [System.NonSerialized]
    public static int planeIndex = 0;
    [System.NonSerialized]
    public static bool joystickInverted = false;
    [System.NonSerialized]
    public static GameMode gameMode = GameMode.Arcade;

    [System.NonSerialized]
    public static float accSensitivity = 3.0f;
    [System.NonSerialized]
    public static bool clouds = true;
    [System.NonSerialized]
    public static float volume = 1.0f;
    /// <summary>
    /// These per-plane stat tables have five entries and are indexed by planeIndex, so with
    /// planeIndex 2, GetPlayerPlaneHP returns 5.
    /// </summary>
    [System.NonSerialized]
    public static int[] HP = new int[] { 3, 4, 5, 6, 7 };
    [System.NonSerialized]
    public static int[] speed = new int[] { 7, 6, 5, 4, 3 };
    [System.NonSerialized]
    public static int[] turn = new int[] { 5, 6, 7, 3, 4 };
    [System.NonSerialized]
    public static int[] damage = new int[] { 5, 4, 3, 7, 6 };
    [System.NonSerialized]
    public static float joystickSensitivity = 0.5f;
    #endregion

    #region STATIC_PRIVATE
    [System.NonSerialized]
    static bool markers = true;
    /// <summary>
    /// This stays false until the first GetMarkers or SetMarkers call, and after that reads skip
    /// PlayerPrefs and return the cached field.
    /// </summary>
    [System.NonSerialized]
    static bool markersSet = false;
    [System.NonSerialized]
    static bool soundCache = true;
    [System.NonSerialized]
    static bool soundCacheSet = false;
    #endregion

    #region STATIC_METHODS
    public static void Load() {
        volume = Settings.ReadF("SettingsVolume", 1.0f);
        clouds = Settings.ReadB("SettingsClouds", true);
        controls = Settings.ReadI("SettingsControls", 1);
        accSensitivity = Settings.ReadF("SettingsAccSens", 3.0f);
        // Only a stored value of exactly 1 counts as true here, unlike ReadB, which accepts any
        // positive value.
        joystick = PlayerPrefs.GetInt("joystick", 0) == 1;
        joystickInverted = PlayerPrefs.GetInt("joystickInv", 0) == 1;
        AudioListener.volume = volume;
    }

    public static void Save() {
        PlayerPrefs.SetInt("SettingsClouds", clouds ? 1 : 0);
        PlayerPrefs.SetInt("SettingsControls", controls);
        PlayerPrefs.SetFloat("SettingsVolume", volume);
        PlayerPrefs.SetFloat("SettingsAccSens", accSensitivity);
        PlayerPrefs.SetInt("joystick", joystick ? 1 : 0);
        PlayerPrefs.SetInt("joystickInv", joystickInverted ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The default is returned only when the key is absent, so a stored 0 comes back as 0.
    /// </summary>
    public static int ReadI(string a, int defVal) {
        if (!PlayerPrefs.HasKey(a)) return defVal;
        return PlayerPrefs.GetInt(a);
    }

    public static float ReadF(string a, float defVal) {
        if (!PlayerPrefs.HasKey(a)) return defVal;
        return PlayerPrefs.GetFloat(a);
    }

    public static bool ReadB(string a, bool defVal) {
        if (!PlayerPrefs.HasKey(a)) return defVal;
        return (PlayerPrefs.GetInt(a) > 0);
    }

    public static void SetMusic(bool isOn)
    {
        PlayerPrefs.SetInt("Music", isOn ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool GetMusic()
    {
        // The default of 1 means music counts as on until it is first saved.
        return (PlayerPrefs.GetInt("Music", 1) == 1);
    }

    public static void SetMarkers(bool isOn)
    {
        PlayerPrefs.SetInt(markersKey, isOn ? 1 : 0);
        PlayerPrefs.Save();
        markers = isOn;
        markersSet = true;
    }

    public static bool GetMarkers()
    {
        if (!markersSet)
        {
            markersSet = true;
            markers = (PlayerPrefs.GetInt(markersKey, 1) == 1);
        }
        return markers;
    }

    public static void SetSound(bool isOn)
    {
        PlayerPrefs.SetInt(soundKey, isOn ? 1 : 0);
        PlayerPrefs.Save();
        soundCache = isOn;
        soundCacheSet = true;
    }

    public static bool GetSound()
    {
        if (!soundCacheSet)
        {
            soundCacheSet = true;
            soundCache = (PlayerPrefs.GetInt(soundKey, 1) == 1);
        }
        return soundCache;
    }

    public static int GetPlayerPlaneHP() {
        return HP[planeIndex];
    }

    public static void StartMission() {
        score = 0;
        // There are ten counters, so DestroyPlane needs an index from 0 to 9. StartMission must
        // run before DestroyPlane or EndMission, because destroyed is null until then.
        destroyed = new int[10];
        for (int i = 0; i < destroyed.Length; i++)
            destroyed[i] = 0;
    }

    //returns true if some achievement has been applied
    public static bool DestroyPlane(int i) {
        destroyed[i]++;
        bool applied = false;

        // The compound |= always evaluates its right side, so the general counter at 338 advances
        // even when this one reports true.
        if (gameMode == GameMode.Simulator)
        {
            applied |= AchievementManager.Instance().ApplyProgress("ach_id09_simulator80defeat", 1);
        }

        applied |= AchievementManager.Instance().ApplyProgress("ach_id10_1000defeat", 1);

        return applied;
    }

    public static void EndMission() {
        // When the key has never been written, the mission index starts at 0.
        int mi = 0;
        if (PlayerPrefs.HasKey("MissionIndex"))
            mi = PlayerPrefs.GetInt("MissionIndex");

        // The stored score is overwritten by this run's score and is not compared with a previous
        // best.
        PlayerPrefs.SetInt("MissionScore" + mi, score);
        for (int i = 0; i < destroyed.Length; i++) {
            int d = 0;
            if (PlayerPrefs.HasKey("DestroyedPlane" + i))
                d = PlayerPrefs.GetInt("DestroyedPlane" + i);
            // Kills add up across missions, so a stored 12 plus 3 this mission saves 15.
            PlayerPrefs.SetInt("DestroyedPlane" + i, destroyed[i] + d);
        }
        
        // Incrementing the index makes the next EndMission write its score under the following
        // mission number.
        PlayerPrefs.SetInt("MissionIndex", mi +1);

        // Completion is checked before SetStars records this run, so ApplyMissionCompleteTime runs
        // only when the mission was not completed beforehand.
        bool wasCompleted = ProgressManager.IsMissionCompleted(mi, gameMode);

        ProgressManager.SetStars(mi, PlanesManager.stars, gameMode);
        if (!wasCompleted) {
            MissionManager.ApplyMissionCompleteTime();
        }
        // One Save call flushes every value written above.
        PlayerPrefs.Save();
    }
    #endregion
}
