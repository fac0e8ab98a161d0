// 3D (Cardboard) mode: the mode switch, the gaze menu, the rig's calibration, head-steered
// flight with the tutorial, and the walk-and-fly demo.
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
	public class VrTests
	{
		[Fact]
		public void StartSwitchesTheModeAndEscapeQuits()
		{
			// GameMode 0 and clouds off are saved; loading the splash alone must turn mode3D on.
			using (Play play = new Play("GameMode\tint\t0", "SettingsClouds\tint\t0"))
			{
				play.Load("splash").Do("wait 0.1");
				Assert.True(Settings.mode3D);
				// Choosing 2D must drop the 3D hangar and use the main camera instead of the
				// left-eye camera; a mouse drag from x 600 to 700 must then turn the head.
				play.Load("start").Do("wait 1", "click Button2D", "wait 2");
				Assert.False(Settings.mode3D);
				Assert.Null(Host.Find("Hangar3D"));
				Assert.True(Host.Find("Main Camera").activeSelf);
				Assert.False(Host.Find("CameraL").activeSelf);
				Vector3 before = Host.Find("head").transform.localEulerAngles;
				play.Do("pointer 600 300", "mouse 0 down", "wait 0.1", "pointer 700 300", "wait 0.1", "mouse 0 up");
				Assert.NotEqual(before, Host.Find("head").transform.localEulerAngles);

				// Button3D followed 0.2 seconds later by Button2D must still end in 3D mode, with
				// the 2D hangar gone and the left-eye camera active.
				play.Load("start").Do("wait 1", "click Button3D", "wait 0.2", "click Button2D", "wait 2");
				Assert.True(Settings.mode3D);
				Assert.Null(Host.Find("Hangar2D"));
				Assert.True(Host.Find("CameraL").activeSelf);
				Assert.False(Host.Find("Main Camera").activeSelf);

				// Escape on start quits within 1.5 seconds and leaves the saved clouds setting at
				// 0; the demo scene then runs in Arcade mode.
				play.Load("start").Do("wait 1", "key Escape", "wait 1.5");
				Assert.Contains("Application.Quit", play.Log);
				Assert.Equal(0, play.Pref("SettingsClouds"));
				play.Load("demoscene").Do("wait 0.1");
				Assert.Equal(GameMode.Arcade, Settings.gameMode);
			}
		}

		[Fact]
		public void GazeRunsButtonsAndSliders()
		{
			// With Callibrated3D saved, a 0.4-second gaze at the play button followed by looking
			// down reaches the hangar within two seconds.
			using (Play play = new Play("GameMode\tint\t0", "Callibrated3D\tint\t1"))
			{
				play.Load("start").Do("wait 1", "click Button3D", "wait 2").LookAt("PlayButton3D").Do("wait 0.4", "look 0 -40 0", "wait 2");
				Assert.Equal("hangar", Application.loadedLevelName);
				// Half a second into a gaze, the cursor and its torus show; 0.7 more seconds then
				// opens the settings screen in place of the main screen.
				play.LookAt("SettingsButton").Do("wait 0.5");
				Assert.True(Host.Find("Cursor").activeSelf);
				Assert.True(play.Find<Renderer>("Torus").enabled);
				play.Do("wait 0.7", "look 0 0 0", "wait 1");
				Assert.True(Host.Find("SettingsScreen").activeSelf);
				Assert.False(Host.Find("MainScreen").activeSelf);
				// A 1.5-second gaze at the volume slider sets the volume between 0.4 and 0.6 and
				// saves the same value under SettingsVolume.
				play.LookAt("VolumeSlider").Do("wait 1.5");
				Assert.InRange(Settings.volume, 0.4f, 0.6f);
				Assert.Equal(Settings.volume, PlayerPrefs.GetFloat("SettingsVolume"));
				// Selecting tilt sets controls to 0 and unchecks the head option, and the clouds
				// button turns clouds off.
				play.LookAt("ControlsTilt").Do("wait 1.1", "look 0 0 0", "wait 0.2");
				Assert.Equal(0, Settings.controls);
				Assert.False(play.Find<UI_Button>("ControlsHead").checkboxOn);
				play.LookAt("CloudsButton").Do("wait 1.1", "look 0 0 0", "wait 0.2");
				Assert.False(Settings.clouds);
				// Back, then Calibrate, returns to the main screen with the player at x 1000, the
				// same position that a 3D start without Callibrated3D gives.
				play.LookAt("BackButton3D").Do("wait 1.1", "look 0 0 0", "wait 1").LookAt("CalibrateButton").Do("wait 1.1", "look 0 0 0", "wait 1");
				Assert.True(Host.Find("MainScreen").activeSelf);
				Assert.Equal(1000, Host.Find("Player").transform.position.x);
				// Settings is static and outlives this game, so clouds are switched back on for
				// the tests that follow.
				Settings.clouds = true;
			}
		}

		[Fact]
		public void CalibrationIsKeptForTheNextStart()
		{
			// Without Callibrated3D, entering 3D leaves the player at x 1000, and pressing Done
			// moves it to 0.
			using (Play play = new Play("GameMode\tint\t0"))
			{
				play.Load("start").Do("wait 1", "click Button3D", "wait 2");
				Assert.Equal(1000, Host.Find("Player").transform.position.x);
				float offset = play.Find<VrCameraRig>("head").eyeOffset;
				// OffsetUp must add 0.05 to eyeOffset (checked to four decimals), FovUp must leave
				// the left camera at 65 degrees, and Mono must give both eye cameras the same
				// local position.
				play.LookAt("OffsetUp").Do("wait 1.1").LookAt("FovUp").Do("wait 1.1").LookAt("MonoButton").Do("wait 1.1", "look 0 0 0");
				Assert.Equal(offset + 0.05f, play.Find<VrCameraRig>("head").eyeOffset, 4);
				Assert.Equal(65, play.Find<Camera>("CameraL").fieldOfView);
				Assert.Equal(play.Find<Camera>("CameraL").transform.localPosition, play.Find<Camera>("CameraR").transform.localPosition);
				play.LookAt("DoneButton").Do("wait 1.1", "look 0 0 0", "wait 1");
				Assert.Equal(0, Host.Find("Player").transform.position.x);
				Assert.Equal(65, PlayerPrefs.GetFloat("VR-Camera-FOV"));

				// Reloading the hangar must keep the calibration: player at x 0, FOV 65, the
				// raised offset, and VR-Camera-Mode 1.
				play.Load("hangar").Do("wait 0.1");
				Assert.Equal(0, Host.Find("Player").transform.position.x);
				Assert.Equal(65, play.Find<Camera>("CameraL").fieldOfView);
				Assert.Equal(offset + 0.05f, play.Find<VrCameraRig>("head").eyeOffset, 4);
				Assert.Equal(1, PlayerPrefs.GetInt("VR-Camera-Mode"));
			}
		}

		[Fact]
		public void HeadSteersThePlaneThroughTheTutorial()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t0", "Callibrated3D\tint\t1"))
			{
				// LookAt gives negative pitch for targets above, so look 0 -40 is upward: the nose
				// must climb above 0.3, and looking down at 40 must dive below -0.3.
				play.Fly3D().Do("look 0 0 0", "wait 6");
				Transform plane = Host.Find("Player").transform;
				play.Do("look 0 -40 0", "wait 4");
				Assert.True(plane.forward.y > 0.3f);
				play.Do("look 0 40 0", "wait 5");
				Assert.True(plane.forward.y < -0.3f);
				// Rolling the head 30 degrees must move the pilot animation's time off 0.5.
				play.Do("look 0 0 0", "wait 6", "look 0 0 30", "wait 8");
				Assert.NotEqual(0.5f, Host.Find("pilot").GetComponent<Animation>()["pilot"].time);
				// The turn to yaw 180 and back comes before the balloon prompt.
				play.Do("look 0 0 0", "wait 3", "look 180 0 0", "wait 3", "look 0 0 0", "wait 4");
				Assert.Contains("screen: Shoot at the balloon.", play.Log);
				GameObject balloon = Host.Find("baloonEs(Clone)");
				// A 10-damage hit only prompts more shooting; 500 damage ends the mission, and
				// eight seconds later the game is back in the hangar with MissionIndex 1.
				balloon.SendMessage("HitByPlayer", Play.Shot(1, 10));
				play.Do("wait 2");
				Assert.Contains("screen: Keep shooting until it falls.", play.Log);
				balloon.SendMessage("HitByPlayer", Play.Shot(1, 500));
				play.Do("wait 3");
				Assert.Contains("screen: Mission accomplished!", play.Log);
				play.Do("wait 8");
				Assert.Equal("hangar", Application.loadedLevelName);
				Assert.Equal(1, play.Pref("MissionIndex"));
			}
		}

		[Fact]
		public void DemoWalksFliesAndPlays()
		{
			using (Play play = new Play())
			{
				// mode3D is set before loading, because Play's constructor does not reset it.
				Settings.mode3D = true;
				play.Load("demoscene").Do("wait 1");
				Assert.Contains("monster added", play.Log);
				Transform walker = Host.Find("Player").transform;
				// Walking with the head at pitch 25 for three seconds must move the player past z
				// 5 while staying at height 1 (three decimals), with neither music component
				// playing.
				play.Do("look 0 25 0", "axis Vertical 1", "wait 3", "axis Vertical 0", "look 0 0 0");
				Assert.True(walker.position.z > 5);
				Assert.Equal(1, walker.position.y, 3);
				Assert.False(play.Find<MusicManager>("MusicManager").play);
				Assert.False(play.Find<Plyta>("MusicManager").play);
				float z = walker.position.z;
				// Device tilt must also move the walker forward by more than 0.5.
				play.Do("tilt 0 -0.6 0", "wait 0.5", "tilt 0 0 -1", "wait 1");
				Assert.True(walker.position.z > z + 0.5f);
				// A gaze at GoToDoor must bring the walker to z 12 (rounded) within eight seconds,
				// while the ship passes z 50.
				play.LookAt("GoToDoor").Do("wait 1.1", "look 0 0 0", "wait 8");
				Assert.Equal(12, walker.position.z, 0);
				Assert.True(Host.Find("Ship").transform.position.z > 50);
				play.Do("look 40 0 0", "wait 2");
				Assert.NotEqual(180, Host.Find("Body").transform.localEulerAngles.y);
				// A held touch at 300,160 must push Block past x -3; after 45 more seconds, some
				// Monster must have fallen below y -500.
				play.Do("touch 1 300 160 began", "wait 0.1", "touch 1 300 160 stationary", "wait 1");
				Assert.True(Host.Find("Block").transform.position.x > -3);
				play.Do("wait 45");
				Assert.Contains(Object.FindObjectsOfType(typeof(Monster)), m => ((Monster)m).transform.position.y < -500);
				play.NoErrors();

				// Without 3D mode there is no MovePlayer, yet the Vertical axis still moves Player
				// past z 4.
				Settings.mode3D = false;
				play.Load("demoscene").Do("axis Vertical 1", "wait 2");
				Assert.Null(Object.FindObjectOfType(typeof(MovePlayer)));
				Assert.True(Host.Find("Player").transform.position.z > 4);
			}
		}
	}
}
