// Languages, the missions' objectives, the splash with its licence checks, and the editor's
// context-menu helpers as that menu calls them.
using System.Globalization;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TextTests
	{
		[Fact]
		public void SavedLanguageWinsAndEnglishFillsItsGaps()
		{
			// The language is saved as a string pref, and Trl.Init is called before loading so
			// that it is read; Polish texts must show, and keys without a Polish entry fall back.
			using (Play play = new Play("Language\tstring\tPL", "GameMode\tint\t0"))
			{
				Trl.Init();
				play.Load("start").Do("wait 0.5");
				Assert.Equal("Rozpocznij", play.Find<TextMesh>("Title").text);
				Assert.Equal("Dobrze!", Trl.Get("tTutorial_Good"));
				Assert.Equal("Halberstadt", Trl.Get("tPlaneName0"));
				// An unknown key comes back unchanged, and the miss is logged.
				Assert.Equal("tNoSuchKey", Trl.Get("tNoSuchKey"));
				Assert.Contains("Key not found: tNoSuchKey", play.Log);
				// Two clicks on the test button, each followed by a short wait, must leave the
				// sample text in Polish.
				play.Do("click TestTranslationButton", "wait 0.1", "click TestTranslationButton", "wait 0.1");
				Assert.Equal("Witaj, pilocie!", play.Find<TextMesh>("TranslationSample").text);

				// ForceLanguage with ES, followed by Trl.Init and a fresh load of start, switches
				// the title to Spanish.
				play.Find<LanguageOverride>("TranslationTest").language = "ES";
				play.Find<LanguageOverride>("TranslationTest").ForceLanguage();
				Trl.Init();
				play.Load("start").Do("wait 0.5");
				Assert.Equal("Empezar", play.Find<TextMesh>("Title").text);
			}
		}

		[Fact]
		public void SystemLanguageOrEnglishWithoutASavedOne()
		{
			// The UI culture is saved here and restored after the game is disposed, with a new
			// Trl.Init, so later tests see the same language.
			CultureInfo culture = CultureInfo.CurrentUICulture;
			using (Play play = new Play("Language\tstring\tXX"))
			{
				Trl.Init();
				Assert.Contains("Language not found: XX", play.Log);
				Assert.Equal("Good!", Trl.Get("tTutorial_Good"));
				// With no saved language, the UI culture decides: German has its own text, while
				// French falls back to English.
				PlayerPrefs.DeleteKey("Language");
				CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
				Trl.Init();
				Assert.Equal("Gut!", Trl.Get("tTutorial_Good"));
				CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
				Trl.Init();
				Assert.Equal("Good!", Trl.Get("tTutorial_Good"));
			}
			CultureInfo.CurrentUICulture = culture;
			Trl.Init();
		}

		[Fact]
		public void EachMissionStartsWithItsObjectives()
		{
			// The start scene opened in 2D must hold 20 non-null missions, the last named
			// mission20, and playing MissionIndex 19 shows the zeppelin objective.
			using (Play play = new Play("GameMode\tint\t0", "ReviveUpdate\tint\t1", "MissionIndex\tint\t19"))
			{
				play.Load("start").Do("wait 1", "click Button2D", "wait 3");
				LevelConfigParam[] missions = play.Find<LevelConfigTest>("Scripts").missions;
				Assert.Equal(20, missions.Length);
				Assert.All(missions, m => Assert.NotNull(m));
				Assert.Equal("mission20", missions[19].name);
				play.Do("click PlayButton", "wait 4");
				Assert.Contains("screen: Guard the zeppelin. Keep its parts in one piece and shoot down the attackers.", play.Log);
				// An index beyond the twenty missions yields a generic objectives line that names
				// the index.
				PlayerPrefs.SetInt("MissionIndex", 25);
				Assert.Equal("Objectives for mission: 25", LevelConfig.GetObjectives());
			}
		}

		[Fact]
		public void SplashEndsInExpired()
		{
			using (Play play = new Play())
			{
				// One second of the splash must log the date comparison and switch to expired,
				// where Escape quits.
				play.Load("splash").Do("wait 1");
				Assert.Contains("DateCompare: 1", play.Log);
				Assert.Equal("expired", Application.loadedLevelName);
				play.Do("key Escape", "wait 0.1");
				Assert.Contains("Application.Quit", play.Log);
			}
		}

		// The check as a scene holds it: its path set before it wakes.
		static void Check(string url)
		{
			GameObject go = new GameObject("Check");
			go.SetActive(false);
			go.AddComponent<CheckFileOnServerTest>().path = url;
			go.SetActive(true);
		}

		[Fact]
		public void ServerCheckSendsToExpiredOnAnError()
		{
			HttpListener server = new HttpListener();
			// The port varies with the process id; for example, id 12345 gives 18000 + 345 =
			// 18345.
			int port = 18000 + (System.Environment.ProcessId % 1000);
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// A background thread answers 200 for /version.txt and 404 for anything else, looping
			// until GetContext throws an HttpListenerException.
			Thread serve = new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext c = server.GetContext();
						c.Response.StatusCode = c.Request.Url.AbsolutePath == "/version.txt" ? 200 : 404;
						c.Response.Close();
					}
				}
				catch (HttpListenerException) { }
			});
			serve.Start();
			try
			{
				using (Play play = new Play())
				{
					// A check against the reachable file keeps the loading scene, while one
					// against a 404 sends the game to expired.
					play.Load("loading");
					Check("http://127.0.0.1:" + port + "/version.txt");
					play.Do("wait 0.5");
					Assert.Equal("loading", Application.loadedLevelName);
					Check("http://127.0.0.1:" + port + "/missing.txt");
					play.Do("wait 0.5");
					Assert.Equal("expired", Application.loadedLevelName);
				}
			}
			finally
			{
				// The listener is stopped in finally, so a failed assert still releases the port.
				server.Stop();
			}
		}

		[Fact]
		public void ContextMenuHelpersDoTheirWork()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t9"))
			{
				play.Fly2D();
				// CallWaitingSquad fills squadron 3 with two planes, and DebugStars set to mission
				// 9 saves 3 under star_star_a_9.
				PlanesManager.instance.CallWaitingSquad();
				Assert.Equal(2, PlanesManager.instance.squadron[3].plane.Length);
				DebugStars stars = play.Find<DebugStars>("Debug");
				stars.mission = 9;
				stars.SetStars();
				Assert.Equal(3, play.Pref("star_star_a_9"));
				play.Find<MissionCompleteTimeTest>("Debug").ApplyTime();
				Assert.Contains("Time saved: ", play.Log);
				// CompleteMission must advance MissionIndex from 9 to 10 and show the completion
				// screen; after Refresh, the second star uses the StarOn material.
				play.Find<DebugCompletMission>("Debug").CompleteMission();
				play.Do("wait 5");
				Assert.Equal(10, play.Pref("MissionIndex"));
				Assert.True(Host.Find("MissionCompleteScreen(Clone)").activeInHierarchy);
				Host.Find("StarBar").GetComponent<StarBarAnimated>().Refresh();
				play.Do("wait 1");
				Assert.Equal("StarOn", Host.Find("Star2").GetComponent<Renderer>().sharedMaterial.name);
			}
		}

		[Fact]
		public void DebugKeysSpeedUpAndHoldTime()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t5"))
			{
				play.Fly2D().Do("wait 1");
				// The debug overlay must draw 50 fps. Pressing F sets timeScale to 5; with Space
				// held after a second F press it is 0, and releasing Space returns it to 1.
				Assert.Contains(GUI.Draws, d => d.Contains("fps:  50.00"));
				play.Do("key F", "wait 0.1", "keyup F");
				Assert.Equal(5, Time.timeScale);
				play.Do("key F", "wait 0.1", "keyup F", "key Space", "wait 0.1");
				Assert.Equal(0, Time.timeScale);
				play.Do("keyup Space", "wait 0.1");
				Assert.Equal(1, Time.timeScale);
			}
		}
	}
}
