// Stand-in for the AdMob SDK (GoogleMobileAds.Api), which can't be had here: only what the ads script
// uses. There is no ad network: every load is answered on the next frame with OnAdLoaded, and a
// shown ad is printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom
	}

	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner=new AdSize(0,0);

		public AdSize(int width,int height)
		{
		}
	}

	/// <summary>
	/// Targeting goes nowhere here, so the builder only hands itself on.
	/// </summary>
	public class AdRequest
	{
		public const string TestDeviceSimulator="SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public Builder AddKeyword(string keyword) => this;
			public Builder SetGender(Gender gender) => this;
			public Builder SetBirthday(DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment(bool tag) => this;
			public Builder AddExtra(string key,string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	/// <summary>
	/// What each kind of AdMob ad here shares. An ad is loaded from its OnAdLoaded until Show.
	/// </summary>
	public class Ad
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		bool loaded,destroyed;

		public void LoadAd(AdRequest request)
		{
			Engine.Later(() =>
			{
				if(destroyed)
				{
					return;
				}
				loaded=true;
				OnAdLoaded?.Invoke(this,EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Debug.Log("AdMob shows "+GetType().Name);
			loaded=false;
			OnAdOpening?.Invoke(this,EventArgs.Empty);
		}

		/// <summary>
		/// A destroyed ad is no longer loaded, and a load still on its way is dropped.
		/// </summary>
		public void Destroy()
		{
			destroyed=true;
			loaded=false;
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId,AdSize adSize,AdPosition position)
		{
		}

		/// <summary>
		/// A banner shows in place; it opens only when the user taps it, and nobody taps here.
		/// </summary>
		public new void Show()
		{
			Debug.Log("AdMob shows BannerView");
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId)
		{
		}
	}

	public class NativeExpressAdView : Ad
	{
		public NativeExpressAdView(string adUnitId,AdSize adSize,AdPosition position)
		{
		}
	}

	public class RewardBasedVideoAd : Ad
	{
		public static readonly RewardBasedVideoAd Instance=new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request,string adUnitId)
		{
			LoadAd(request);
		}
	}
}
