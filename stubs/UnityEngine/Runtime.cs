// Stand-in for the Unity engine (UnityEngine): Time, Input, Screen, Application, PlayerPrefs,
// Resources, Debug, AsyncOperation and WWW, the state the host sets and the game reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static int frameCount { get; private set; }
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal const float Frame = 0.02f;

		// Each frame is 0.02 s of game time times timeScale.
		internal static void BeginFrame()
		{
			frameCount++;
			// Unity takes deltaTime from the real length of each frame; here it is fixed, so
			// timeScale 0.5 gives 0.01 s a frame and 50 frames add 0.5 s to time.
			deltaTime = Frame * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; levelLoadTime = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		LeftShift, RightShift, LeftControl, RightControl, Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
		internal static List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		static KeyCode Parse(string name)
		{
			KeyCode k;
			// An unknown key name gives KeyCode.None here, so the string overloads return false;
			// Unity throws for it.
			return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None;
		}
		public static bool GetKey(KeyCode k) { return keys.Contains(k); }
		public static bool GetKey(string k) { return keys.Contains(Parse(k)); }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKeyDown(string k) { return keysDown.Contains(Parse(k)); }
		public static bool GetKeyUp(KeyCode k) { return keysUp.Contains(k); }
		public static bool GetKeyUp(string k) { return keysUp.Contains(Parse(k)); }

		// A set axis wins; else Horizontal and Vertical follow the arrow and WASD keys as Unity's
		// default input manager maps them.
		public static float GetAxis(string name)
		{
			float v;
			if (axes.TryGetValue(name, out v)) return v;
			// Unity smooths keyboard axes over several frames; here Horizontal jumps straight to
			// -1, 0 or 1, and right plus left gives 0. An unknown axis name gives 0 where Unity
			// throws.
			if (name == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
			if (name == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
			return 0;
		}
		public static bool GetMouseButton(int b) { return buttons[b]; }
		public static bool GetMouseButtonDown(int b) { return buttonsDown[b]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int i) { return touchList[i]; }

		// After a frame a began or moved finger stays put, and an ended one lifts.
		internal static void EndFrame()
		{
			keysDown.Clear(); keysUp.Clear();
			for (int i = 0; i < 3; i++) { buttonsDown[i] = false; buttonsUp[i] = false; }
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++)
			{
				Touch t = touchList[i];
				t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero;
				touchList[i] = t;
			}
		}
		internal static void Reset()
		{
			keys.Clear(); axes.Clear(); touchList.Clear(); buttons = new bool[3];
			mousePosition = Vector3.zero; acceleration = Vector3.zero; EndFrame();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values; Unity reports the actual screen or window size and display dpi.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320; } }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum SystemLanguage { English, Polish, German, Russian, Spanish, French, Unknown }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer here, whatever system runs the code.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get; internal set; }
		public static string openedURL { get; internal set; }

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "pl": return SystemLanguage.Polish;
					case "de": return SystemLanguage.German;
					case "ru": return SystemLanguage.Russian;
					case "es": return SystemLanguage.Spanish;
					case "fr": return SystemLanguage.French;
					case "iv": return SystemLanguage.English;
				}
				return SystemLanguage.Unknown;
			}
		}

		// The scene goes at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(Host.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingScene = name;
			Engine.pendingOp = new AsyncOperation();
			return Engine.pendingOp;
		}
		/// <summary>
		/// Only logs; Unity closes the running player.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only records and logs the URL; Unity opens it with the system's default handler.
		/// </summary>
		public static void OpenURL(string url) { openedURL = url; Debug.Log("Application.OpenURL: " + url); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	// PlayerPrefs persisted on Save to a plain-text file, one key a line: KEY<TAB>int|float|string<TAB>VALUE.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		internal static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		internal static Dictionary<string, object> All
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						if (p[1] == "int") prefs[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[1] == "float") prefs[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
						else prefs[p[0]] = p[2];
					}
				return prefs;
			}
		}
		internal static void Reset() { prefs = null; }

		public static bool HasKey(string key) { return All.ContainsKey(key); }
		public static void DeleteKey(string key) { All.Remove(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { object v; return All.TryGetValue(key, out v) && v is int ? (int)v : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float def) { object v; return All.TryGetValue(key, out v) && v is float ? (float)v : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { object v; return All.TryGetValue(key, out v) && v is string ? (string)v : def; }
		public static void SetInt(string key, int v) { All[key] = v; }
		public static void SetFloat(string key, float v) { All[key] = v; }
		public static void SetString(string key, string v) { All[key] = v; }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in All)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(FilePath, lines);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	// A prefab the host registered, else a text file under the build output's Resources/ folder.
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object prefab = Host.LoadPrefab(path);
			if (prefab != null) return prefab;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
			return null;
		}
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Print("Error: " + message); }
		public static void LogException(Exception e) { Host.Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
		/// <summary>
		/// Empty body; Unity draws the ray in the Scene view. The Gizmos methods below draw nothing
		/// either.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
		public static int GetMask(params string[] layers)
		{
			int m = 0;
			foreach (string l in layers) { int i = NameToLayer(l); if (i >= 0) m |= 1 << i; }
			return m;
		}
	}

	// A GET over HTTP, or a file:// read; error is set when it fails.
	public class WWW
	{
		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		/// <summary>
		/// Unity's isDone stays false while a download runs; here the constructor has already
		/// waited, so it is always true.
		/// </summary>
		public bool isDone { get { return true; } }
		static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };

		public WWW(string url)
		{
			this.url = url;
			// The request completes before the constructor returns, so a run repeats the same frames.
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile) { text = File.ReadAllText(uri.LocalPath); return; }
				var response = client.GetAsync(uri).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}
	}
}
