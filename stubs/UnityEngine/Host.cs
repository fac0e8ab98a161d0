// Stand-in for the Unity engine (UnityEngine): the small API by which the host program (the
// start in example/, or a test) plays Unity's part: it registers the scenes and prefabs it builds
// in code, loads a scene, steps frames and sets the input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<Object>> prefabBuilders = new Dictionary<string, Func<Object>>();
		static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Log = new List<string>();
		// The exceptions the game's callbacks threw (Unity logs them and goes on).
		public static readonly List<Exception> Errors = new List<Exception>();

		public static void AddScene(string name, Action build) { if (!scenes.ContainsKey(name)) sceneNames.Add(name); scenes[name] = build; }
		public static void AddPrefab(string path, Func<Object> build) { prefabBuilders[path] = build; prefabs.Remove(path); }
		internal static string SceneName(int index) { return sceneNames[index]; }

		// The prefab is built once, outside the scene; Instantiate copies it into the scene.
		internal static Object LoadPrefab(string path)
		{
			Object go;
			if (prefabs.TryGetValue(path, out go)) return go;
			Func<Object> build;
			if (!prefabBuilders.TryGetValue(path, out build)) return null;
			Engine.buildingAsset++;
			try { go = build(); }
			finally { Engine.buildingAsset--; }
			go.name = path.Substring(path.LastIndexOf('/') + 1);
			prefabs[path] = go;
			return go;
		}

		// Every object of the scene is built before any of them wakes, as when Unity loads a scene.
		internal static void BuildScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			Print("scene: " + name);
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			Engine.deferAwake++;
			try { build(); }
			finally { Engine.EndDefer(); }
		}

		public static void Load(string scene)
		{
			Engine.pendingScene = null;
			foreach (GameObject go in Engine.Roots()) if (!go.keepOnLoad) Engine.DestroyNow(go);
			BuildScene(scene);
		}

		public static void Step() { Engine.Frame(); }
		public static void Run(float seconds) { for (int i = 0, n = Mathf.RoundToInt(seconds / Time.Frame); i < n; i++) Step(); }

		public static void SetKey(KeyCode key, bool held)
		{
			if (held == Input.keys.Contains(key)) return;
			if (held) { Input.keys.Add(key); Input.keysDown.Add(key); }
			else { Input.keys.Remove(key); Input.keysUp.Add(key); }
		}
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetMouseButton(int button, bool held)
		{
			if (held == Input.buttons[button]) return;
			Input.buttons[button] = held;
			if (held) Input.buttonsDown[button] = true; else Input.buttonsUp[button] = true;
		}
		public static void SetPointer(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void SetTilt(float x, float y, float z) { Input.acceleration = new Vector3(x, y, z); }
		public static void SetTouch(int id, float x, float y, TouchPhase phase)
		{
			int i = Input.touchList.FindIndex(t => t.fingerId == id);
			Touch touch = new Touch { fingerId = id, position = new Vector2(x, y), phase = phase };
			if (i < 0) Input.touchList.Add(touch);
			else { touch.deltaPosition = touch.position - Input.touchList[i].position; Input.touchList[i] = touch; }
		}

		// An object of the scene by name, active ones first.
		public static GameObject Find(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) go = Engine.Objects().Find(o => o.name == name);
			return go;
		}

		public static List<string> Prefs()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.All)
				lines.Add(kv.Key + " = " + Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture));
			lines.Sort(StringComparer.Ordinal);
			return lines;
		}

		public static void Print(string line) { Log.Add(line); if (Output != null) Output(line); }

		// A new game in the same process: no objects, time 0, no input, PlayerPrefs read again from
		// the file, the same scenes and prefabs, and the same random numbers each time.
		public static void Reset()
		{
			Random.Seed(1);
			Engine.Reset(); Time.Reset(); Input.Reset(); PlayerPrefs.Reset();
			prefabs.Clear(); Log.Clear(); Errors.Clear();
			Application.loadedLevelName = null;
		}
	}
}
