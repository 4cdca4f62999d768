// Stand-in for the i-mobile interstitial ads plugin (an ad service that can't be had here). There is
// no ad network, so every show fails: each observer gets imobileSdkAdsSpotDidFailWithValue. The first
// show of a started spot prints "ad: interstitial <spot>", so a run shows the ad was asked for.
using System.Collections.Generic;
using UnityEngine;

public class IMobileSdkAdsUnityPlugin
{
	private static readonly List<string> observers = new List<string> ();
	private static readonly HashSet<string> started = new HashSet<string> ();

	public static void register (string partnerId, string mediaId, string spotId)
	{
	}

	public static void start (string spotId)
	{
		started.Add (spotId);
	}

	public static void addObserver (string gameObjectName)
	{
		if (!observers.Contains (gameObjectName)) {
			observers.Add (gameObjectName);
		}
	}

	public static void show (string spotId)
	{
		if (started.Remove (spotId)) {
			System.Console.WriteLine ("ad: interstitial " + spotId);
		}
		foreach (string name in observers) {
			GameObject observer = GameObject.Find (name);
			if (observer != null) {
				observer.SendMessage ("imobileSdkAdsSpotDidFailWithValue", spotId);
			}
		}
	}
}
