// The scenes and the shared prefabs, built in code as plainly as the scripts need.
using System;
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Each name is paired with the method that builds that scene's objects; the prefab
		/// builders then run, each registering its assets under a name through Asset.
		/// </summary>
		public static void Register()
		{
			Host.AddScene("splash", Splash);
			Host.AddScene("expired", Expired);
			Host.AddScene("start", Start);
			Host.AddScene("hangar", Hangar);
			Host.AddScene("loading", Loading);
			Host.AddScene("missionTemplate", MissionTemplate);
			Host.AddScene("credits_hangar", Credits);
			Host.AddScene("demoscene", Demo);
			SharedPrefabs();
			MissionPrefabs();
			MissionSettingsPrefabs();
			DemoPrefabs();
		}

		// The server the licence check asks: a setting that points at this machine.
		public static string CheckUrl
		{
			// The ?? operator replaces only a missing variable, so a CHECK_FILE_URL that is set to
			// an empty string is returned as it is.
			get { return Environment.GetEnvironmentVariable("CHECK_FILE_URL") ?? "http://127.0.0.1:8765/version.txt"; }
		}

		static void SharedPrefabs()
		{
			Asset("GlobalAudio", () =>
			{
				GameObject go = Obj("GlobalAudio");
				// There is one source per SOUND_ID member, each named by casting its index back to
				// the enum. The names match the members only while the enum's values run 0, 1, 2
				// and so on without gaps.
				AudioSource[] sources = new AudioSource[Enum.GetValues(typeof(SOUND_ID)).Length];
				for (int i = 0; i < sources.Length; i++) sources[i] = Sound(go, ((SOUND_ID)i).ToString());
				go.Add<GlobalAudio>(g => g.audioSources = sources);
				return go;
			});
			Asset("QuickMessage", () =>
			{
				GameObject go = Obj("QuickMessage", (Transform)null, 0, 2.5f, 6);
				TextMesh text = Obj("Text", go).Text();
				// QuickMessageWindow and ScreenText get the same TextMesh, so whatever
				// QuickMessageWindow writes into it is what ScreenText prints.
				go.Add<QuickMessageWindow>(q => q._text = text);
				go.Add<ScreenText>(s => s.text = text);
				return go;
			});
			for (int i = 1; i <= 3; i++)
			{
				// The copy gives each lambda its own number. If the lambdas captured i directly,
				// the single loop variable would read 4 in every factory called after the loop
				// ends.
				int n = i;
				Asset("Sound/PlaneExplosion" + n, () => { GameObject go = Obj("PlaneExplosion" + n); go.Add<AudioSource>(); return go; });
				Asset("Sound/GroundExplosion" + n, () => { GameObject go = Obj("GroundExplosion" + n); go.Add<AudioSource>(); return go; });
			}
			Asset("muzzle", () => Obj("muzzle").Add<ParticleSystem>().gameObject);
			Asset("Explosion", () => { GameObject go = Obj("Explosion"); go.Add<ParticleSystem>(); return go; });
			foreach (string smoke in new[] { "player_smoke", "prt_smoke" })
			{
				// This is the same per-iteration copy as n above, so each factory builds its
				// object under its own name.
				string name = smoke;
				Asset(name, () =>
				{
					GameObject go = Obj(name);
					GameObject inner = Obj("Smoke", go);
					inner.Add<ParticleSystem>(p => p.emissionRate = 20);
					Obj("Sparks", inner).Add<ParticleSystem>(p => p.emissionRate = 5);
					return go;
				});
			}
			foreach (string mark in new[] { "enemy", "enemy_target", "ally", "ally_target", "arrow_on_screen", "golden_marker" })
			{
				string name = mark;
				Asset("RadarArrows/" + name, () => new Texture2D(1, 1) { name = name });
			}
			Asset("RadarArrows/RadarArrowPrediction", () => Obj("RadarArrowPrediction").Shape());
			Asset("RevivePopup", () =>
			{
				GameObject go = Obj("RevivePopup");
				Obj("Text", go, 0, 1, 0).Text("Buy revive lives");
				Obj("BuyLives", go, -1, 0, 0).Box(1.5f, 0.6f, 0.2f).Add<BuyItem>(b => b.item = ShopManager.ShopID.RespawnLives.ToString());
				// DestroyPopup's popup is the root object built here, not the button it sits on.
				Obj("ClosePopup", go, 1, 0, 0).Box(1.5f, 0.6f, 0.2f).Add<DestroyPopup>(d => d.popup = go);
				return go;
			});
		}

		static GameObject MainCamera(Transform parent = null, float x = 0, float y = 0, float z = 0)
		{
			// Camera.main looks for this MainCamera tag.
			GameObject cam = Obj("Main Camera", parent, x, y, z).Tag("MainCamera");
			cam.Cam();
			return cam;
		}

		// The tracked head: the mono camera for 2D and the eye pair for 3D, switched by Camera2D.
		static GameObject Head(GameObject parent, float y, bool dragLook, out Camera mono, out Camera left, out Camera right)
		{
			GameObject head = Obj("head", parent, 0, y, 0);
			head.Add<OpenDiveSensor>();
			// CameraL is also tagged MainCamera, so Camera.main can still find a camera when the
			// eye pair is the one in use.
			GameObject monoGo = MainCamera(head.transform), leftGo = Obj("CameraL", head).Tag("MainCamera").Off(), rightGo = Obj("CameraR", head).Off();
			// MainCamera returns the GameObject, so its Camera is read back here, while Cam() on
			// each eye returns the Camera directly.
			mono = monoGo.GetComponent<Camera>();
			left = leftGo.Cam();
			right = rightGo.Cam();
			head.Add<Camera2D>(c => { c.pCamera = monoGo; c.pCameraL = leftGo; c.pCameraR = rightGo; c.updateCamera = dragLook; });
			return head;
		}

		static void Splash()
		{
			MainCamera();
			Obj("Modes").Add<Force2DMode>();
			GameObject splash = Obj("Splash");
			GUITexture logo = splash.Add<GUITexture>();
			// The splash hands over to the start scene through nextscene.
			splash.Add<splashscreen>(s => { s.guiObject = logo; s.nextscene = "start"; });
			Obj("ExpiredVersion").Add<ExpiredVersion>();
			// The licence check takes its path from CheckUrl, so the environment variable decides
			// which server is asked.
			Obj("CheckFileOnServer").Add<CheckFileOnServerTest>(c => c.path = CheckUrl);
		}

		static void Expired()
		{
			MainCamera();
			// The text is placed 5 units along z from the camera built at the origin, as the
			// loading text is further down.
			Obj("ExpiredText", (Transform)null, 0, 0, 5).Text("This version has expired");
			Obj("Back").Add<BackButton>();
		}

		static void Loading()
		{
			MainCamera();
			Obj("LoadingText", (Transform)null, 0, 0, 5).Text("Loading...");
			Obj("Loader").Add<LoadingScene>();
		}
	}
}
