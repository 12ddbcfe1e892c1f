// Stand-ins for the outside services: Heyzap interstitial ads (an ad is always available; showing
// one prints a line), Google Play Games (signed out: every call answers false), the Energy Bar
// Toolkit bar, and the device's local notifications (each kept with a new id).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable() { return true; }
		public static void Show() { Debug.Log("[ad] an interstitial ad was shown"); }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback) { callback(false); }
	}
}

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent;
	public void SetValueCurrent(int value) { valueCurrent = value; }
}

public static class LocalNotification
{
	static int lastId;
	public static readonly Dictionary<int, string> Scheduled = new Dictionary<int, string>();

	public static int SendNotification(TimeSpan delay, string message)
	{
		Scheduled[++lastId] = message;
		return lastId;
	}
}
