// Plays the game the way the start does: the scenes of example/, commands as its standard input.
using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public sealed class Play : IDisposable
	{
		readonly string prefsFile = Path.GetTempFileName();
		int logStart;

		// A new game with these saved PlayerPrefs lines ("KEY\tint\tVALUE").
		public Play(params string[] prefs)
		{
			File.WriteAllLines(prefsFile, prefs);
			Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
			Host.Output = null;
			Host.Reset();
			Scenes.Register();
			Settings.pause = false;
			PlayerPositionsInMenu.shopPlanesPopupShowed = false;
			ShowIntersitial.showAd = false;
		}

		public Play Load(string scene)
		{
			Host.Load(scene);
			return this;
		}

		public Play Do(params string[] commands)
		{
			foreach (string c in commands) Commands.Run(c);
			return this;
		}

		// From start, the 2D mode, then the hangar's play button into the saved mission.
		public Play Fly2D()
		{
			Load("start").Do("wait 1", "click Button2D", "wait 2", "click PlayButton", "wait 4");
			Assert.Equal("missionTemplate", Application.loadedLevelName);
			return this;
		}

		// From start, the 3D mode, then a gaze at the hangar's play button into the saved mission.
		public Play Fly3D()
		{
			Load("start").Do("wait 1", "click Button3D", "wait 2").LookAt("PlayButton3D").Do("wait 2");
			Assert.Equal("missionTemplate", Application.loadedLevelName);
			return this;
		}

		// Turns the head tracker toward the named object.
		public Play LookAt(string name)
		{
			Transform head = ((OpenDiveSensor)UnityEngine.Object.FindObjectOfType(typeof(OpenDiveSensor))).transform;
			Vector3 d = Host.Find(name).transform.position - head.position;
			float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = -Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg;
			return Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "look {0} {1} 0", yaw, pitch));
		}

		// A shot of the party, as a cannon fires it, to hand to what it hits.
		public static Missile Shot(int party, float damage)
		{
			Missile m = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Missile"), new Vector3(0, -500, 0), Quaternion.identity)).GetComponent<Missile>();
			m.party = party;
			m.damage = damage;
			return m;
		}

		public string Log { get { return string.Join("\n", Host.Log.Skip(logStart)); } }
		public void Mark() { logStart = Host.Log.Count; }
		public int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }
		public T Find<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }

		public void NoErrors() { Assert.Empty(Host.Errors); }

		public void Dispose()
		{
			Time.timeScale = 1;
			File.Delete(prefsFile);
		}
	}
}
