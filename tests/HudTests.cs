// The mission's HUD, the pause menu, the defeat screen's revive and the way back through loading.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HudTests
	{
		[Fact]
		public void HudCountsShotsAndShowsTheReload()
		{
			// Mission 5 in GameMode 0. Holding fire spends 10 rounds a second: 60 falls to 50
			// after 1 s and to 0 by 6 s.
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t5"))
			{
				play.Fly2D().Do("mouse 0 down", "wait 1");
				Assert.Equal("50", play.Find<TextMesh>("AmmoLabel").text);
				Assert.True(play.Find<Renderer>("AttackIcon").enabled);
				// Keeps the bar colour while the bar is partly full, to show that it differs from
				// the red of an empty bar.
				Color half = play.Find<Renderer>("AmmoBar").material.color;
				play.Do("wait 5");
				Assert.Equal("0", play.Find<TextMesh>("AmmoLabel").text);
				Assert.Equal(Color.red, play.Find<Renderer>("AmmoBar").material.color);
				Assert.NotEqual(half, Color.red);
				Assert.True(play.Find<Renderer>("ReloadDiscBar").enabled);
				// Releasing fire for 1.5 s reloads to 60 and hides the reload disc.
				play.Do("mouse 0 up", "wait 1.5");
				Assert.Equal("60", play.Find<TextMesh>("AmmoLabel").text);
				Assert.False(play.Find<Renderer>("ReloadDiscBar").enabled);
				// A half-second burst, a 3.1 s pause and 1.6 s on the right button leave the ammo
				// full again at 60.
				play.Do("mouse 0 down", "wait 0.5", "mouse 0 up", "wait 3.1", "mouse 1 down", "wait 1.6", "mouse 1 up");
				Assert.Equal("60", play.Find<TextMesh>("AmmoLabel").text);
				// The clock has moved, the label matches PlanesManager's own text, and full HP
				// shows green.
				Assert.NotEqual("0:00", play.Find<TextMesh>("TimeLabel").text);
				Assert.Equal(PlanesManager.instance.GetTimeAsString(), play.Find<TextMesh>("TimeLabel").text);
				Assert.Equal(Color.green, play.Find<Renderer>("AirplaneHP").material.color);
			}
		}

		[Fact]
		public void ThrottleJoystickAndScopeAnswerFingers()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t5", "joystick\tint\t1"))
			{
				// A touch at (1250, 100) sets the throttle to 0.4.
				play.Fly2D().Do("touch 1 1250 100 began", "wait 0.1");
				Assert.Equal(0.4f, play.Find<Airplane>("Player").manualSpeed, 1);
				// A finger dragged 100 px to the right gives the joystick a positive x axis; the
				// 0.1 s waits let each touch phase be read.
				play.Do("touch 1 1250 100 ended", "wait 0.1", "touch 2 400 360 began", "wait 0.1", "touch 2 500 360 moved", "wait 0.1");
				Assert.True(play.Find<MyJoystick>("Joystick").axis.x > 0);
				// Tapping Scope zooms in, sets the camera Animator's Start trigger and turns off
				// the 2D flight camera.
				play.Do("touch 2 500 360 ended", "wait 0.1", "tap Scope");
				Assert.True(play.Find<ScopeCamera>("Scope").zoom);
				Assert.Contains("Start", play.Find<Animator>("Main Camera").triggers);
				Assert.False(play.Find<FlightCamera2D>("Main Camera").enabled);
			}
		}

		[Fact]
		public void RadarMarksTargetsUnlessMarkersAreOff()
		{
			// Mission 1 with markers on by default: a radar draw ends with enemy, and the
			// prediction arrow is active.
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t1"))
			{
				play.Fly2D().Do("wait 2");
				Assert.Contains(Graphics.Draws, d => d.EndsWith("enemy"));
				Assert.True(Host.Find("RadarArrowPrediction(Clone)").activeInHierarchy);
			}
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t1", "Markers\tint\t0"))
			{
				// The static setting is switched off along with the pref, then turned back on so
				// later tests have markers.
				Settings.SetMarkers(false);
				play.Fly2D().Do("wait 2");
				Assert.Empty(Graphics.Draws);
				Settings.SetMarkers(true);
			}
		}

		[Fact]
		public void PauseStopsPlayAndContinueGoesOn()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t5"))
			{
				// NoteMenu opens the pause menu. The player's position is taken right after, so
				// the 2 s wait must leave it unchanged.
				play.Fly2D().Do("wait 1", "tap NoteMenu");
				AudioSource engine = play.Find<AudioSource>("EngineSound");
				Vector3 at = Host.Find("Player").transform.position;
				play.Do("wait 2");
				Assert.True(Host.Find("PauseMenu").activeSelf);
				Assert.Equal(0, Time.timeScale);
				Assert.True(Settings.pause);
				Assert.False(Host.Find("Hidable").activeSelf);
				Assert.False(engine.isPlaying);
				Assert.Equal(at, Host.Find("Player").transform.position);
				// Continue brings back time scale 1, the HUD, the engine sound and movement.
				play.Do("tap ContinueButton", "wait 1");
				Assert.False(Host.Find("PauseMenu").activeSelf);
				Assert.Equal(1, Time.timeScale);
				Assert.True(Host.Find("Hidable").activeSelf);
				Assert.True(engine.isPlaying);
				Assert.NotEqual(at, Host.Find("Player").transform.position);
			}
		}

		[Fact]
		public void ReviveGoesOnByTheDefeatsReason()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t4", "Store-RespawnLives\tint\t2", "ReviveUpdate\tint\t1"))
			{
				play.Fly2D();
				// A 1 s clock runs out within the 2 s wait, so the defeat is a time-out.
				PlanesManager.instance.time = 1;
				play.Do("wait 2");
				Assert.Equal("2", play.Find<TextMesh>("ReviveCount").text);
				// Reviving after a time-out removes the failed screen, resets the clock to about
				// 60 s and spends one of the 2 lives.
				play.Do("click RespawnButton", "wait 1");
				Assert.Null(Host.Find("MissionFailedScreen(Clone)"));
				Assert.InRange(PlanesManager.instance.time, 58, 61);
				Assert.Equal(1, play.Pref("Store-RespawnLives"));

				// Reviving after a death puts the player back at PlayerStart with 100 HP, within
				// the 5-unit tolerance of Vector3Near.
				play.Find<Airplane>("Player").Hit(1000);
				play.Do("wait 1", "click RespawnButton");
				Airplane player = play.Find<Airplane>("Player");
				Assert.Equal(100, player.HP);
				Assert.Equal(Host.Find("PlayerStart").transform.position, player.transform.position, new Vector3Near());
				// The second life explodes too.
				System.Func<int> explosions = () => Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "Explosion(Clone)");
				int before = explosions();
				play.Find<Airplane>("Player").Hit(1000);
				Assert.Equal(before + 1, explosions());
				// With no lives left, RespawnButton opens the revive popup over the failed screen.
				play.Do("wait 1", "click RespawnButton", "wait 0.5");
				Assert.NotNull(Host.Find("RevivePopup(Clone)"));
				Assert.NotNull(Host.Find("MissionFailedScreen(Clone)"));
			}
		}

		[Fact]
		public void AlliesComeAgainAfterAReviveOfAProtectMission()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t2", "Store-RespawnLives\tint\t1", "ReviveUpdate\tint\t1"))
			{
				play.Fly2D();
				// The shot destroys the balloon of protect mission 2, which loses the mission
				// within the 3 s wait.
				Host.Find("Baloon(Clone)").SendMessage("Hit", Play.Shot(2, 500));
				play.Do("wait 3", "click RespawnButton", "wait 0.5");
				// The revive spawns the squadron again, so one plane is again to be protected, and
				// the game is not paused.
				Assert.Equal(SquadronePhase.Spawned, PlanesManager.instance.squadron[0].state);
				Assert.Equal(1, PlanesManager.instance.PlanesToProtect());
				Assert.False(Settings.pause);
			}
		}

		[Fact]
		public void RetryNextAndBackGoThroughLoading()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t4"))
			{
				play.Fly2D();
				// A 0.5 s clock ends mission 4 within the 1.5 s wait.
				PlanesManager.instance.time = 0.5f;
				play.Do("wait 1.5");
				play.Mark();
				// Retry passes through the loading scene before missionTemplate returns with the
				// same mission's title.
				play.Do("click RetryMissionButton", "wait 1.5");
				Assert.Contains("scene: loading", play.Log);
				play.Do("wait 3");
				Assert.Equal("missionTemplate", Application.loadedLevelName);
				Assert.Contains("Enemy patrol at dusk", play.Log);

				// EndMission is started directly to win at once. Next then plays mission 5, and
				// Back returns to the hangar.
				PlanesManager.instance.StartCoroutine(PlanesManager.instance.EndMission());
				play.Do("wait 5", "click NextMissionButton", "wait 4.5");
				Assert.Contains("Bomb the two factories", play.Log);
				PlanesManager.instance.StartCoroutine(PlanesManager.instance.EndMission());
				play.Do("wait 5", "click BackToMenuButton", "wait 4.5");
				Assert.Equal("hangar", Application.loadedLevelName);

				// Index 19 is the last mission. Its end screen has no Next button, Back leads to
				// the credits, and playing from there starts a Zeppelin protect mission with the
				// index still 19.
				PlayerPrefs.SetInt("MissionIndex", 19);
				play.Fly2D();
				PlanesManager.instance.StartCoroutine(PlanesManager.instance.EndMission());
				play.Do("wait 5");
				Assert.False(Host.Find("NextMissionButton").activeSelf);
				play.Do("click BackToMenuButton", "wait 4.5");
				Assert.Equal("credits_hangar", Application.loadedLevelName);
				play.Do("wait 15", "click PlayButton", "wait 4");
				Assert.Equal(ProtectType.Zeppelin, PlanesManager.instance.protectType);
				Assert.Equal(19, play.Pref("MissionIndex"));
			}
		}

		[Fact]
		public void CreditsFadeTheirLinesThenTheLogoThenTheHangar()
		{
			using (Play play = new Play("GameMode\tint\t0"))
			{
				// After 2 s the names have scrolled above y = −5; switching the Scroller off and
				// on puts them back at −6.
				play.Load("credits_hangar").Do("wait 2");
				Transform names = Host.Find("Names").transform;
				Assert.True(names.position.y > -5);
				Host.Find("Scroller").SetActive(false);
				Host.Find("Scroller").SetActive(true);
				Assert.Equal(-6, names.position.y, 3);
				// At that point the logo and its text are clear, the first line is fully shown and
				// TextGroup1's first text is still clear.
				Assert.Equal(0, play.Find<TextMesh>("LogoText").color.a);
				Assert.Equal(0, play.Find<Renderer>("Logo").material.color.a);
				Assert.Equal(1, play.Find<TextMesh>("Line0").color.a, 2);
				Assert.Equal(0, Host.Find("TextGroup1").GetComponent<TextMeshGroup>().texts[0].color.a);
				// 8.5 s later the logo fade is running; its text passes half opacity within 1 s,
				// and 5 s more bring the hangar.
				play.Do("wait 8.5");
				Assert.True(play.Find<CreditsLogoFadeIn>("LogoFade").enabled);
				play.Do("wait 1");
				Assert.True(play.Find<TextMesh>("LogoText").color.a > 0.5f);
				play.Do("wait 5");
				Assert.Equal("hangar", Application.loadedLevelName);
			}
		}
	}

	/// <summary>
	/// Treats two vectors as equal when they are less than 5 units apart.
	/// </summary>
	class Vector3Near : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return (a - b).magnitude < 5; }
		/// <summary>
		/// A constant hash puts every vector in one bucket, so any hashed lookup falls back to
		/// Equals. Nearness is not transitive and could not be hashed consistently.
		/// </summary>
		public int GetHashCode(Vector3 v) { return 0; }
	}
}
