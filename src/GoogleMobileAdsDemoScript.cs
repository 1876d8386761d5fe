/*
 * Serves ads from three SDKs across scenes: Google Mobile Ads, Chartboost and Unity Ads. OnEnable
 * registers the reward-video handlers, requests an AdMob interstitial and a banner, caches
 * Chartboost ads and initializes Unity Ads. Each ShowAds method tries sources in a fixed order and
 * shows at most one ad: a Chartboost interstitial, then Unity Ads placements, then the AdMob
 * interstitial. The static adsReady flag links loading to showing. The interstitial handlers set
 * it true on load and false on failure, open or close, and CacheInterstitialNew requests a new
 * interstitial only while it is false.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	private static string outputMessage = string.Empty;
	bool addcontentvisible=false;

	private BannerView bannerView;
	private InterstitialAd interstitial;
	private NativeExpressAdView nativeExpressAdView;
	private RewardBasedVideoAd rewardBasedVideo;
	private float deltaTime = 0.0f;
	/// <summary>
	/// Static, so its value outlives any one instance and is shared by every copy of this script.
	/// </summary>
	static bool adsReady;
	bool isavailable;
	/// <summary>
	/// While true, neither ShowInterstitial nor ShowAdmobInterstitial shows the AdMob interstitial.
	/// </summary>
	public static bool isChartboostPlaying; 

	void  Awake(){
		// The object survives scene loads, so the loaded interstitial and the banner stay across
		// levels.
		DontDestroyOnLoad(gameObject);
	}
	
	void OnEnable()
	{
		// RewardBasedVideoAd.Instance is a single shared object, so the handlers below are
		// attached to that one instance.
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		
		//RewardBasedVideoAd events
		rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
		
		// Clearing the flag first makes the CacheInterstitialNew call below always request a new
		// AdMob interstitial.
		adsReady=false;
		
		CacheInterstitialNew();
		
		RequestBanner();

		Chartboost.cacheMoreApps(CBLocation.Default);

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}
	
	/// <summary>
	/// Each Chartboost location is cached only when it has nothing ready, so repeated calls, such
	/// as one per scene from GameManager, do not reload ads that are already cached.
	/// </summary>
	void CacheInterstitialNew()
	{
		if(GoogleMobileAdsDemoScript.adsReady==false)
		{
			RequestInterstitial();
			adsReady=false;
		}
		
		if(Chartboost.hasInterstitial(CBLocation.MainMenu)==false)
		{
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
		}
		
		if(Chartboost.hasInterstitial(CBLocation.GameOver)==false)
		{
			Chartboost.cacheInterstitial(CBLocation.GameOver);
		}
		
		if(Chartboost.hasInterstitial(CBLocation.LevelComplete)==false)
		{
			Chartboost.cacheInterstitial(CBLocation.LevelComplete);
		}		
		
		if(Chartboost.hasRewardedVideo(CBLocation.Achievements)==false)
		{
			Chartboost.cacheRewardedVideo(CBLocation.Achievements);
		}		
		
		if(Chartboost.hasRewardedVideo(CBLocation.LevelComplete)==false)
		{
			Chartboost.cacheRewardedVideo(CBLocation.LevelComplete);
		}

		if(Chartboost.hasMoreApps(CBLocation.Default)==false)
		{
			Chartboost.cacheMoreApps(CBLocation.Default);
		}
	}

	public void Show_More_Apps()
	{
		if(Chartboost.hasMoreApps(CBLocation.Default))
		{
			Chartboost.showMoreApps(CBLocation.Default);
		}
	}
	
	/// <summary>
	/// Tries each source in order and stops at the first one that is ready; if none is ready,
	/// nothing is shown.
	/// </summary>
	public void ShowAdsMainMenu()
	{
		if(Chartboost.hasInterstitial(CBLocation.MainMenu))
		{
			Chartboost.showInterstitial(CBLocation.MainMenu);
		}
		else if(Advertisement.IsReady("mainmenudefault"))
		{
			Advertisement.Show("mainmenudefault");
		}
		else if(Advertisement.IsReady("mainmenurewarded"))
		{
			Advertisement.Show("mainmenurewarded");
		} 
		else if(adsReady)
		{
			ShowInterstitial();
		}
	}

	public void ShowAdsLevelComplete()
	{
		if(Chartboost.hasInterstitial(CBLocation.LevelComplete))
		{
			Chartboost.showInterstitial(CBLocation.LevelComplete);
		}
		else if(Advertisement.IsReady("LevelCompletedefault"))
		{
			Advertisement.Show("LevelCompletedefault");
		}
		else if(Advertisement.IsReady("LevelCompleterewarded"))
		{
			Advertisement.Show("LevelCompleterewarded");
		}
		else if(adsReady)
		{
			ShowInterstitial();
		}
	}

	public void ShowAdsGameOver()
	{
		if(Chartboost.hasInterstitial(CBLocation.GameOver))
		{
			Chartboost.showInterstitial(CBLocation.GameOver);
		}
		else if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else if(Advertisement.IsReady("rewardedVideoZone"))
		{
			Advertisement.Show("rewardedVideoZone");
		}
		else if(adsReady)
		{
			ShowInterstitial();
		}
	}
	
	public void CacheChartboostStartupAd()
	{
		if(Chartboost.hasInterstitial(CBLocation.Startup)==false)
		{
			Chartboost.cacheInterstitial(CBLocation.Startup);
		}
		else if(adsReady)
		{
			ShowInterstitial();
		}
	}
	
	public void ShowChartboostStartupAd()
	{
		if(Chartboost.hasInterstitial(CBLocation.Startup))
		{
			Chartboost.showInterstitial(CBLocation.Startup);
		}
	}

	public void ShowVideoAdsAchievement()
	{
		if(Chartboost.hasRewardedVideo(CBLocation.Achievements))
		{
			// If no rewarded video is cached, the call does nothing; HasVideoAdsAchievement lets
			// callers check first.
			Chartboost.showRewardedVideo(CBLocation.Achievements);
		}
		else
		{
		}
	}

	public bool HasVideoAdsAchievement()
	{
		return Chartboost.hasRewardedVideo(CBLocation.Achievements);
	}
	
	#region Helper methods
	private AdRequest CreateAdRequest()
	{
		// Each call builds a fresh request that marks the simulator as a test device and adds the
		// keyword, the targeting values, the child-directed flag and a background-color extra.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("YOUR_TEST_DEVICE_ID")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	#endregion
	
	//BannerView events
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received");
		// The banner is shown only after it has loaded, so nothing appears if loading fails.
		bannerView.Show();

	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		// A SmartBanner sized to the screen width, anchored at the bottom.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		
		// Handlers are attached before LoadAd, so the loaded event cannot fire before
		// HandleAdLoaded is listening.
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		// Load a banner ad.				
		
		bannerView.LoadAd(CreateAdRequest());
	}
	
	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial, and release the one it replaces.
		if (interstitial != null) {
			interstitial.Destroy();
		}
		// Handlers are attached to each new interstitial before LoadAd, so
		// HandleInterstitialLoaded can set adsReady when the ad arrives.
		interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += this.HandleInterstitialOpened;
		interstitial.OnAdClosed += this.HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		
		interstitial.LoadAd(CreateAdRequest());
	}	
	
	private void RequestNativeExpressAdView()
	{
		string adUnitId = "ca-app-pub-3940256099942544/1072772517";
		
		// Create a 320x150 native express ad at the top of the screen.
		nativeExpressAdView = new NativeExpressAdView(adUnitId, new AdSize(320,150), AdPosition.Top);

		// Register for ad events.
		nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
		nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpressAdFailedToLoad;
		nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdOpened;
		nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
		nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;
		// Load a native express ad.		
		
		nativeExpressAdView.LoadAd(CreateAdRequest());
	}

	private void RequestRewardBasedVideo()
	{
		string adUnitId = "INSERT_AD_UNIT_HERE";
		
		// The reward video is loaded through the shared instance whose handlers OnEnable attached.
		rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
	}
	
	private void ShowRewardBasedVideo()
	{
		// Shows only an ad that has already loaded; otherwise it just logs.
		if (rewardBasedVideo.IsLoaded()) {
			rewardBasedVideo.Show();
		} else {
			MonoBehaviour.print("Reward based video ad is not ready yet");
		}
	}
	
	private void ShowInterstitial()
	{
		Debug.Log("Show Admob Interstitial ");
		// All three conditions must hold, so an AdMob interstitial never opens while a Chartboost
		// or Unity Ads ad is on screen.
		if (interstitial.IsLoaded()&& isChartboostPlaying==false && Advertisement.isShowing==false) {
		
			interstitial.Show();
		} else {
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
		
	}

	/// <summary>
	/// Called by name when the game pauses. It checks IsLoaded, not adsReady.
	/// </summary>
	public void ShowAdmobInterstitial()
	{
		// Same checks as ShowInterstitial but without the debug log, so GameManager's pause can
		// call it by name.
		if (interstitial.IsLoaded()&& isChartboostPlaying==false && Advertisement.isShowing==false) {
			
			interstitial.Show();
		} else {
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
		
	}
	
	//Interstitial events
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
		// Makes the AdMob interstitial a fallback in the ShowAds methods and stops
		// CacheInterstitialNew from requesting another.
		adsReady=true;
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		adsReady=false;
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
		// The flag is cleared once the ad opens, so a shown ad is not offered again, and the next
		// CacheInterstitialNew call requests a new one.
		adsReady=false;
	}	
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
		adsReady=false;
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	
	
	//NativeExpressAdView events
	public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdLoaded event received");
	}
	
	public void HandleNativeExpressAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleNativeExpressAdOpened(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdOpened event received");
	}
	
	public void HandleNativeExpressAdClosed(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdClosed event received");
	}
	
	public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdLeftApplication event received");
	}


	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLoaded event received");
	}
	
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleRewardBasedVideoFailedToLoad event received with message: "
		      + args.Message);
	}
	
	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}
	
	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoStarted event received");
	}
	
	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoClosed event received");
	}
	
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		// The reward type and amount are only logged here; no reward is granted in this handler.
		string type = args.Type;
		double amount = args.Amount;
		print("HandleRewardBasedVideoRewarded event received for "
		      + amount.ToString() + " " + type);
	}
	
	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLeftApplication event received");
	}


	


}
