// Plain stand-in for the Unity Ads video network. No ad is shown: the call logs what it was asked.
using System.Collections;
using UnityEngine;

public static class AdNetwork_Unity
{
	public static IEnumerator ShowUnityVideo()
	{
		Debug.Log("AdNetwork_Unity: show video ad (no ad here)");
		yield break;
	}
}
