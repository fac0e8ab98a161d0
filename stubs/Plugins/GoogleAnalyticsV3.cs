// Stand-in for the analytics plug-in (GoogleAnalyticsV3): hits are queued, and DispatchHits prints
// and clears them. Nothing leaves the machine.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3
{
	static GoogleAnalyticsV3 instance;
	public static GoogleAnalyticsV3 getInstance() { return instance ?? (instance = new GoogleAnalyticsV3()); }
	public readonly List<string> hits = new List<string>();

	public void StartSession() { hits.Add("session start"); }
	public void LogScreen(string screen) { hits.Add("screen " + screen); }
	public void LogEvent(string category, string action, string label, long value) { hits.Add("event " + category + "/" + action + "/" + label + "/" + value); }
	public void DispatchHits()
	{
		foreach (string hit in hits) Debug.Log("Analytics: " + hit);
		hits.Clear();
	}
}
