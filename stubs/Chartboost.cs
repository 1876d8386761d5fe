// Stand-in for the Chartboost SDK (ChartboostSDK), which can't be had here: only what the ads script
// uses. There is no ad network: a cache call makes that location's ad ready at once, and a show
// prints the ad and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Default,
		Startup,
		MainMenu,
		GameOver,
		LevelComplete,
		Achievements
	}

	public static class Chartboost
	{
		internal static readonly HashSet<string> cached=new HashSet<string>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add("interstitial "+location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return cached.Contains("interstitial "+location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Show("interstitial "+location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			cached.Add("rewarded video "+location);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return cached.Contains("rewarded video "+location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Show("rewarded video "+location);
		}

		public static void cacheMoreApps(CBLocation location)
		{
			cached.Add("more apps "+location);
		}

		public static bool hasMoreApps(CBLocation location)
		{
			return cached.Contains("more apps "+location);
		}

		public static void showMoreApps(CBLocation location)
		{
			Show("more apps "+location);
		}

		static void Show(string ad)
		{
			Debug.Log("Chartboost shows "+ad);
			cached.Remove(ad);
		}
	}
}
