// The start: a console program standing in for the Unity player. It builds the scene named on the
// command line (default splash), then reads commands from standard input, one a line, and runs the
// frame loop and input for them, printing what the game logs and what it is asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Scenes.Register();
			Host.Load(args.Length > 0 ? args[0] : "splash");
			string line;
			while ((line = Console.ReadLine()) != null)
				Commands.Run(line);
			PlayerPrefs.Save();
			return Host.Errors.Count == 0 ? 0 : 1;
		}
	}

	public static class Commands
	{
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public static void Run(string line)
		{
			string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			try
			{
				switch (a[0])
				{
					case "wait": Host.Run(F(a[1])); break;
					case "key": Host.SetKey(Key(a[1]), true); break;
					case "keyup": Host.SetKey(Key(a[1]), false); break;
					case "axis": Host.SetAxis(a[1], F(a[2])); break;
					case "mouse": Host.SetMouseButton(int.Parse(a[1]), a[2] == "down"); break;
					case "pointer": Host.SetPointer(F(a[1]), F(a[2])); break;
					case "touch": Host.SetTouch(int.Parse(a[1]), F(a[2]), F(a[3]), (TouchPhase)Enum.Parse(typeof(TouchPhase), a[4], true)); break;
					case "tilt": Host.SetTilt(F(a[1]), F(a[2]), F(a[3])); break;
					case "look": Look(F(a[1]), F(a[2]), F(a[3])); break;
					case "click": Press(a[1], false); break;
					case "tap": Press(a[1], true); break;
					case "show": Show(a[1]); break;
					case "prefs": Prefs(); break;
					default: Host.Print("unknown command: " + a[0]); break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				Host.Print("bad command: " + line.Trim());
			}
		}

		static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

		// The head tracker: the object carrying it turns, else the main camera.
		static void Look(float yaw, float pitch, float roll)
		{
			OpenDiveSensor tracker = (OpenDiveSensor)UnityEngine.Object.FindObjectOfType(typeof(OpenDiveSensor));
			Transform head = tracker ? tracker.transform : (Camera.main ? Camera.main.transform : null);
			if (head == null) { Host.Print("look: no head"); return; }
			head.localRotation = Quaternion.Euler(pitch, yaw, roll);
		}

		// The point on screen where the camera that shows the object sees it: a camera in its own
		// hierarchy, else the topmost camera that has it in view, else the main camera.
		public static bool ScreenPoint(GameObject go, out Vector3 point)
		{
			Collider c = go.GetComponent<Collider>();
			Vector3 world = c ? c.bounds.center : go.transform.position;
			List<Camera> cams = new List<Camera>();
			foreach (Component k in go.transform.root.gameObject.GetComponentsInChildren(typeof(Camera)))
				if (((Camera)k).enabled && k.gameObject.activeInHierarchy && ((Camera)k).targetTexture == null) cams.Add((Camera)k);
			if (cams.Count == 0)
				foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).targetTexture == null) cams.Add((Camera)o);
			cams.Sort((x, y) => y.depth.CompareTo(x.depth));
			foreach (Camera cam in cams)
			{
				Vector3 v = cam.WorldToViewportPoint(world);
				if (v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1) { point = cam.WorldToScreenPoint(world); return true; }
			}
			point = Vector3.zero;
			return false;
		}

		static void Press(string name, bool finger)
		{
			GameObject go = GameObject.Find(name);
			Vector3 p;
			if (go == null) { Host.Print("no active object " + name); return; }
			if (!ScreenPoint(go, out p)) { Host.Print(name + " is not on screen"); return; }
			Host.Print((finger ? "tap " : "click ") + name + " at " + Mathf.RoundToInt(p.x) + " " + Mathf.RoundToInt(p.y));
			if (finger)
			{
				Host.SetTouch(99, p.x, p.y, TouchPhase.Began); Host.Step();
				Host.SetTouch(99, p.x, p.y, TouchPhase.Ended); Host.Step();
			}
			else
			{
				Host.SetPointer(p.x, p.y);
				Host.SetMouseButton(0, true); Host.Step();
				Host.SetMouseButton(0, false); Host.Step();
			}
		}

		static void Show(string name)
		{
			GameObject go = Host.Find(name);
			if (go == null) { Host.Print(name + ": none"); return; }
			TextMesh text = go.GetComponent<TextMesh>();
			Host.Print(name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " position " + go.transform.position + " euler " + go.transform.eulerAngles
				+ (text ? " text \"" + text.text.Replace("\n", "\\n") + "\"" : ""));
		}

		static void Prefs()
		{
			foreach (string line in Host.Prefs()) Host.Print(line);
		}
	}
}
