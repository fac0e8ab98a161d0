// Stand-in for the ad plug-in (AdMobController): an interstitial is always ready, and showing it
// prints that it showed.
using UnityEngine;

public class AdMobController : MonoBehaviour
{
	public bool shown;
	public bool IsInterstitialReady() { return true; }
	public void DisplayInterstitial() { shown = true; Debug.Log("AdMob: interstitial shown"); }
}
