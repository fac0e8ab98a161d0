// The hangar: game mode and missions, planes, settings, the store that never sells, scores;
// and the rules of MissionManager and UnlockPlanes.
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HangarTests
	{
		/// <summary>
		/// Starts a Play from the given prefs, each a tab-separated key, type and value. It then
		/// clicks through the start scene and stops the test at once if the hangar is not loaded.
		/// Callers own the returned Play and dispose it in a using block.
		/// </summary>
		internal static Play Hangar(params string[] prefs)
		{
			Play play = new Play(prefs);
			play.Load("start").Do("wait 1", "click Button2D", "wait 3");
			Assert.Equal("hangar", Application.loadedLevelName);
			return play;
		}

		/// <summary>
		/// Builds the MissionCompleteTime pref from the tick count of t, so a test can set the last
		/// completion a chosen time in the past.
		/// </summary>
		static string Ticks(DateTime t) { return "MissionCompleteTime\tstring\t" + t.Ticks; }

		[Fact]
		public void ModeChoiceShowsThatModesMissions()
		{
			// Mission 0 has 3 stars under star_star_a_0 and was completed an hour ago, so mission
			// 2 starts unlocked in GameMode 0.
			using (Play play = Hangar("GameMode\tint\t0", "ReviveUpdate\tint\t1", "star_star_a_0\tint\t3", Ticks(DateTime.Now.AddHours(-1))))
			{
				Transform mission1 = Host.Find("Mission1").transform, mission2 = Host.Find("Mission2").transform;
				// Three stars light the third star, Star2.
				Assert.Equal("StarOn", mission1.Find("Star2").GetComponent<Renderer>().sharedMaterial.name);
				Assert.False(mission2.Find("Lock").gameObject.activeSelf);
				// Switching to the simulator writes GameMode 1 and redraws the map from that
				// mode's own saves, which hold no stars. Mission 1 then shows Star0 off and
				// mission 2 is locked again.
				play.Do("click SimulatorButton");
				Assert.Equal(1, play.Pref("GameMode"));
				Assert.Equal(GameMode.Simulator, Settings.gameMode);
				Assert.Equal("StarOff", mission1.Find("Star0").GetComponent<Renderer>().sharedMaterial.name);
				Assert.True(mission2.Find("Lock").gameObject.activeSelf);
				// Only the chosen mode's button keeps its Pointer.
				Assert.True(Host.Find("SimulatorButton").transform.Find("Pointer").gameObject.activeSelf);
				Assert.False(Host.Find("ArcadeButton").transform.Find("Pointer").gameObject.activeSelf);

				// The description window replaces the GUI until its back button brings the GUI
				// back; the 0.2 s waits let each switch finish.
				play.Do("click DescButton", "wait 0.2");
				Assert.Equal("Training flight.\nShoot down the observation balloon.", play.Find<TextMesh>("DescriptionText").text);
				Assert.False(Host.Find("GUI").activeSelf);
				play.Do("click DescBackButton", "wait 0.2");
				Assert.False(Host.Find("DescriptionWindow").activeSelf);
				Assert.True(Host.Find("GUI").activeSelf);

				// The second map shows MissionSet2 in place of MissionSet1 while MissionIndex
				// stays 0, and PlayButton loads missionTemplate within 4 s.
				play.Do("click ArcadeButton", "click ChangeMapButton", "wait 3");
				Assert.True(Host.Find("MissionSet2").activeSelf);
				Assert.False(Host.Find("MissionSet1").activeSelf);
				Assert.Equal(0, PlayerPrefs.GetInt("MissionIndex", 0));
				play.Do("click PlayButton", "wait 4");
				Assert.Equal("missionTemplate", Application.loadedLevelName);
			}
		}

		[Fact]
		public void LockedMissionCountsDownToItsUnlock()
		{
			// A completion 10 minutes minus 1.5 s ago, with 2 stars on mission 0, leaves mission 2
			// locked with about 1.5 s to go, so the countdown reads 00:00:01.
			using (Play play = Hangar("GameMode\tint\t0", "ReviveUpdate\tint\t1", "star_star_a_0\tint\t2", Ticks(DateTime.Now.AddMinutes(-10).AddSeconds(1.5))))
			{
				Transform mission2 = Host.Find("Mission2").transform;
				Assert.True(mission2.Find("Lock").gameObject.activeSelf);
				Assert.StartsWith("00:00:0", mission2.Find("UnlockTime").GetComponent<TextMesh>().text);
				Assert.True(mission2.Find("UnlockTime").GetComponent<Renderer>().enabled);
				// This is a real sleep, not a game wait, because the unlock is measured on the
				// wall clock. 1.6 s passes the 1.5 s left, and the 0.1 s wait lets the hangar
				// redraw.
				System.Threading.Thread.Sleep(1600);
				play.Do("wait 0.1");
				Assert.False(mission2.Find("Lock").gameObject.activeSelf);
				Assert.False(mission2.Find("UnlockTime").GetComponent<Renderer>().enabled);

				// Moving the completion to tomorrow puts the unlock one day and ten minutes ahead,
				// less the seconds the test has run, so the text reads 1.00:09:5x.
				MissionManager.missionCompleteTime = DateTime.Now.AddDays(1);
				MissionManager.instance.UpdateMissions();
				play.Do("wait 0.1");
				Assert.StartsWith("1.00:09:5", mission2.Find("UnlockTime").GetComponent<TextMesh>().text);
			}
		}

		[Fact]
		public void ChosenPlaneFliesTheNextMission()
		{
			using (Play play = Hangar("GameMode\tint\t0", "ReviveUpdate\tint\t1"))
			{
				// SelectPlane3 stores the zero-based PlaneIndex 2 and shows only its own info
				// panel.
				play.Do("click ArrowPlanes", "wait 5", "click SelectPlane3", "wait 0.3");
				Assert.Equal(2, play.Pref("PlaneIndex"));
				Assert.True(Host.Find("PlaneInfo3").activeSelf);
				Assert.False(Host.Find("PlaneInfo1").activeSelf);
				Assert.Equal(0.5f, Host.Find("PlaneInfo3").transform.Find("Stat1").localScale.x, 2);
				Assert.Null(Host.Find("Lock4"));
				play.Mark();
				// The mission then spawns Player3, the plane chosen in the hangar.
				play.Do("click ArrowBack1", "wait 5", "click PlayButton", "wait 4");
				Assert.Contains("Player: Player3", play.Log);
			}
		}

		[Fact]
		public void SettingsAreKeptAndUsedInTheMission()
		{
			using (Play play = Hangar("GameMode\tint\t0", "ReviveUpdate\tint\t1"))
			{
				play.Do("click ArrowSettings", "wait 5", "click RateClose");
				// Each button toggles one setting. Music, sound and markers go from on to off, and
				// both joystick options go from off to on, as the prefs below show. The music was
				// playing before its button stopped it.
				play.Do("click MusicButton", "click SoundButton", "click MarkersButton", "click JoyStickButton", "click JoystickInvertButton");
				Assert.Contains("Music - Play", play.Log);
				Assert.False(play.Find<AudioSource>("Music").isPlaying);
				Assert.Equal(0, play.Pref("Music"));
				Assert.Equal(0, play.Pref("Sound"));
				Assert.Equal(0, play.Pref("Markers"));
				Assert.Equal(1, play.Pref("joystick"));
				Assert.Equal(1, play.Pref("joystickInv"));
				// Presses one world unit right of the sensitivity bar's centre, turned into screen
				// pixels through the main camera; that press sets the sensitivity to 0.75.
				Vector3 bar = Host.Find("JoystickSensitivityBar").transform.position;
				Vector3 p = Camera.main.WorldToScreenPoint(bar + new Vector3(1, 0, 0));
				play.Do("pointer " + (int)p.x + " " + (int)p.y, "mouse 0 down", "wait 0.1", "mouse 0 up", "wait 0.1");
				Assert.Equal(0.75f, PlayerPrefs.GetFloat("joystickSensitivity"), 2);

				play.Do("click ArrowBack2", "wait 5", "click PlayButton", "wait 4");
				// With markers and sound off, the mission has no RadarArrows and no EngineAudio,
				// while the joystick and its inversion carry over.
				Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(RadarArrows)));
				Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(EngineAudio)));
				Assert.True(play.Find<MyJoystick>("Joystick").enabled);
				Assert.True(Settings.joystickInverted);
				// Settings is static, so markers and sound are turned back on for the tests that
				// follow.
				Settings.SetMarkers(true);
				Settings.SetSound(true);
			}
		}

		[Fact]
		public void StoreNeverSells()
		{
			using (Play play = Hangar("GameMode\tint\t0"))
			{
				// No lives pref is given, yet 3 are counted. The failed purchase leaves the skins
				// at 0 and the lives at 3.
				Assert.Equal(3, play.Pref("Store-RespawnLives"));
				play.Do("click ArrowShop", "wait 5", "click BuySkinsAgo");
				Assert.Contains("Store: purchase of SkinsAgo not completed", play.Log);
				Assert.Equal(0, ShopManager.Instance().GetQuantityFromShop(ShopManager.ShopID.SkinsAgo));
				// The revive popup is reached from settings, and BuyLives changes neither the pref
				// nor the shown count.
				play.Do("click ArrowBack4", "wait 5", "click ArrowSettings", "wait 5", "click RateClose", "click ReviveButton", "wait 0.1", "click BuyLives");
				Assert.Equal(3, play.Pref("Store-RespawnLives"));
				Assert.Equal("3", play.Find<TextMesh>("ReviveCount").text);
				play.Do("click ClosePopup");
				Assert.Null(GameObject.Find("RevivePopup(Clone)"));
			}
		}

		[Fact]
		public void ScoresAndServicesShowTheSavedResults()
		{
			using (Play play = Hangar("GameMode\tint\t0", "ReviveUpdate\tint\t1", "SurvivalScore\tint\t12", "DestroyedPlane2\tint\t5", "Language\tstring\tEN"))
			{
				Assert.Equal("12", play.Find<TextMesh>("SurvivalScoreLabel").text);
				// Rows follow the plane order, so plane 2 is the Fokker row. The numbers column
				// starts with an empty header line, then 0, 0 and 5.
				Assert.StartsWith("Kills\nHalberstadt\nAgo\nFokker", play.Find<TextMesh>("ScoreTable").text);
				Assert.StartsWith("\n0\n0\n5\n", play.Find<TextMesh>("ScoreNumbers").text);
				// Each button is answered by a logged service call, and the link button stores its
				// address in Application.openedURL.
				play.Do("click ArrowSettings", "wait 5", "click RateClose", "click SurvivalScoreButton", "click AchievementsButton", "wait 0.1", "click LinkButton");
				Assert.Contains("MyGPGS: leaderboard survival best 12", play.Log);
				Assert.Contains("MyGPGS: achievements", play.Log);
				Assert.Contains("Analytics: event Free version/Link/Clicked/1", play.Log);
				Assert.Contains("Analytics: screen Hangar", play.Log);
				Assert.Equal("https://example.org/wings", Application.openedURL);
			}
		}

		[Fact]
		public void FirstStartAsksForTheModeAtItsOwnStation()
		{
			// With no prefs at all, no game mode is saved, so the hangar has no ModeButtons until
			// a mode is picked at the start.
			using (Play play = new Play())
			{
				play.Load("start").Do("wait 1", "click Button2D", "wait 3");
				Assert.Null(GameObject.Find("ModeButtons"));
				// Picking the simulator saves GameMode 1, brings the mode buttons and opens the
				// plane shop popup.
				play.Do("click StartSimulatorButton", "click ConfirmButton", "wait 5");
				Assert.Equal(1, play.Pref("GameMode"));
				Assert.NotNull(GameObject.Find("ModeButtons"));
				Assert.True(GameObject.Find("ShopPlanesPopup").activeSelf);
				// GoShopButton moves the 2D view to the shop, where x lies between 390 and 401.
				play.Do("click GoShopButton", "wait 5");
				Assert.InRange(Host.Find("View2D").transform.position.x, 390, 401);
			}
		}
	}

	public class HangarRuleTests
	{
		[Fact]
		public void MissionsOpenOneByOneAfterTheirUnlockTime()
		{
			// Missions 0 and 1 have 1 and 2 stars, and the last completion was 5 minutes ago.
			using (Play play = new Play("star_star_a_0\tint\t1", "star_star_a_1\tint\t2", "MissionCompleteTime\tstring\t" + DateTime.Now.AddMinutes(-5).Ticks))
			{
				Settings.gameMode = GameMode.Arcade;
				// Reads the MissionCompleteTime pref into MissionManager.missionCompleteTime,
				// which IsMissionActive uses, so this call must come after the prefs exist.
				MissionManager.LoadMissionCompleteTime();
				// In arcade both starred missions are open, mission 2 still waits for its unlock
				// time, and mission 3 stays shut.
				Assert.True(MissionManager.IsMissionActive(0));
				Assert.True(MissionManager.IsMissionActive(1));
				Assert.False(MissionManager.IsMissionActive(2));
				Assert.False(MissionManager.IsMissionActive(3));
				// In the simulator, mission 1 is closed because the stars were saved under
				// star_star_a_ keys and that mode reads star_star_s_ keys.
				Settings.gameMode = GameMode.Simulator;
				Assert.False(MissionManager.IsMissionActive(1));
				Settings.gameMode = GameMode.Arcade;
				// Eleven minutes since the last completion is past the unlock delay, so mission 2
				// opens, where 5 minutes did not.
				MissionManager.missionCompleteTime = DateTime.Now.AddMinutes(-11);
				Assert.True(MissionManager.IsMissionActive(2));
			}
		}

		[Fact]
		public void MissionLastIsTheFurthestOpenOnTheMapShown()
		{
			// Missions 9 to 11 have stars, and MissionIndex 12 lies on the second map, so
			// MissionSet2 is shown.
			using (Play play = HangarTests.Hangar("GameMode\tint\t0", "star_star_a_9\tint\t1", "star_star_a_10\tint\t1", "star_star_a_11\tint\t1", "MissionIndex\tint\t12"))
			{
				Assert.True(Host.Find("MissionSet2").activeSelf);
				Assert.False(Host.Find("MissionSet1").activeSelf);
				// SetMissionLast(true) rewrites MissionIndex to 9, and SetMissionLast(false) sets
				// it back to 12.
				MissionManager.instance.SetMissionLast(true);
				Assert.Equal(9, play.Pref("MissionIndex"));
				MissionManager.instance.SetMissionLast(false);
				Assert.Equal(12, play.Pref("MissionIndex"));
				// After 30 s the pawn stands on Mission13, the object for index 12, because
				// mission object names count from one.
				play.Do("wait 30");
				Assert.Equal(Host.Find("Mission13").transform.position, Host.Find("Pawn").transform.position);
			}
		}

		[Fact]
		public void PlanesUnlockByMissionsPlayedWithThePopupOnce()
		{
			// Five missions have stars and MissionCompleteTime is at tick 0, so no unlock is
			// pending.
			using (Play play = new Play("GameMode\tint\t0", "star_star_a_0\tint\t1", "star_star_a_1\tint\t1", "star_star_a_2\tint\t1", "star_star_a_3\tint\t1", "star_star_a_4\tint\t1", "MissionCompleteTime\tstring\t0"))
			{
				Settings.gameMode = GameMode.Arcade;
				play.Load("hangar").Do("wait 1");
				// Five played missions unlock two planes. PlaneUnlocked2 is written,
				// PlaneUnlocked3 is not, and only the first unlock achievement is marked done.
				Assert.Equal(2, play.Find<UnlockPlanes>("Scripts").count);
				Assert.Equal(1, play.Pref("PlaneUnlocked2"));
				Assert.Equal(-1, play.Pref("PlaneUnlocked3"));
				Assert.True(Host.Find("UnlockPopup").activeSelf);
				Assert.Equal(1, play.Pref("AchievementDone_ach_id00_unlockplane"));
				Assert.Equal(-1, play.Pref("AchievementDone_ach_id01_unlockallplanes"));
				// Loading the hangar again does not show the popup for planes already unlocked.
				play.Load("hangar").Do("wait 1");
				Assert.False(Host.Find("UnlockPopup").activeSelf);
			}
		}
	}
}
