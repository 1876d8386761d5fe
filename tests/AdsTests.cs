using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : LevelTest
{
	[Fact]
	public void TheAdsObjectStaysThroughLevelLoadsAndAsksForEveryAd()
	{
		GameObject ads=Program.AdsObject();
		// LoadLevel drops every object not given to DontDestroyOnLoad, so finding the same object
		// by tag afterwards shows it was kept.
		Application.LoadLevel(2);
		Assert.Same(ads,GameObject.FindGameObjectWithTag("adsObject"));
		// No frame has played yet, so these caches come from the Awake or OnEnable that
		// AddComponent runs at once.
		Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenu));
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameOver));
		Assert.True(Chartboost.hasInterstitial(CBLocation.LevelComplete));
		Assert.True(Chartboost.hasRewardedVideo(CBLocation.Achievements));
		Assert.True(Chartboost.hasRewardedVideo(CBLocation.LevelComplete));
		Assert.True(Chartboost.hasMoreApps(CBLocation.Default));
		Assert.True(Advertisement.IsReady());
		Assert.Empty(Shown());
		// The banner's show appears only after a frame has played.
		Engine.Frame(0.1f);
		Assert.Equal(new[]{"AdMob shows BannerView"},Shown());
		// SendMessage reaches private methods too, so this works whatever the method's access.
		ads.SendMessage("ShowAdmobInterstitial");
		Assert.Equal(new[]{"AdMob shows InterstitialAd"},Shown());
	}

	[Fact]
	public void EachCallShowsOneAdChartboostThenUnityAdsThenAdMob()
	{
		GameObject ads=Program.AdsObject();
		Engine.Frame(0.1f);
		// Clears the banner show so that the loop sees only its own shows.
		Shown();
		// No frame plays between calls, so a Chartboost ad used up by its show and a Unity Ads
		// placement marked shown stay unready, and each call falls through to the next network.
		foreach(string ad in new[]{"Chartboost shows interstitial MainMenu","Unity Ads shows mainmenudefault","Unity Ads shows mainmenurewarded","AdMob shows InterstitialAd"})
		{
			ads.SendMessage("ShowAdsMainMenu");
			Assert.Equal(new[]{ad},Shown());
		}
		// Every source was used by the four calls above, so nothing shows.
		ads.SendMessage("ShowAdsMainMenu");
		Assert.Empty(Shown());

		ads.SendMessage("CacheInterstitialNew");
		Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenu));
		Engine.Frame(0.1f);
		// No frame plays between this call and the show, so the interstitial shown below rests on
		// a load that the frame above answered.
		ads.SendMessage("CacheInterstitialNew");
		ads.SendMessage("ShowAdmobInterstitial");
		Assert.Equal(new[]{"AdMob shows InterstitialAd"},Shown());
	}

	[Fact]
	public void MoreAppsTheStartupAdAndTheAchievementVideoShowAsCached()
	{
		GameObject ads=Program.AdsObject();
		GoogleMobileAdsDemoScript script=ads.GetComponent<GoogleMobileAdsDemoScript>();
		Engine.Frame(0.1f);
		Shown();
		script.Show_More_Apps();
		// The first show uses up the cached ad, so the second prints nothing.
		script.Show_More_Apps();
		Assert.Equal(new[]{"Chartboost shows more apps Default"},Shown());

		script.ShowChartboostStartupAd();
		script.CacheChartboostStartupAd();
		Assert.Empty(Shown());
		script.CacheChartboostStartupAd();
		Assert.Equal(new[]{"AdMob shows InterstitialAd"},Shown());
		script.ShowChartboostStartupAd();
		Assert.Equal(new[]{"Chartboost shows interstitial Startup"},Shown());

		Assert.True(script.HasVideoAdsAchievement());
		script.ShowVideoAdsAchievement();
		Assert.False(script.HasVideoAdsAchievement());
		Assert.Equal(new[]{"Chartboost shows rewarded video Achievements"},Shown());
	}
}
