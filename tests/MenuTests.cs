using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void EscapeLoadsTheAdsScene () {
		new GameObject("Exit").AddComponent<ExitByEscBtn>();
		// A quarter second passes with no key down, so a load here would mean the component quits
		// or loads without Escape.
		Run(0.25f);
		Assert.Empty(loads);
		Engine.PressKey(KeyCode.Escape);
		Run(0.25f);
		Assert.Equal(new[] { "ads" }, loads);
	}

	[Fact]
	public void StoreLinkOpensOnlyWhenSet () {
		GoGooglePlay store = new GameObject("Store").AddComponent<GoGooglePlay>();
		Click("Store");
		Assert.Null(Engine.openedURL);
		store.googlePlayLink = "market://details?id=game";
		Click("Store");
		Assert.Equal("market://details?id=game", Engine.openedURL);
	}

	[Fact]
	public void MoreAppsShowsAUnityAdWhenReadyAndAsksChartboost () {
		GameObject button = new GameObject("MoreApps");
		button.AddComponent<UnityAdis>().initUnityAds = true;
		button.AddComponent<MoreApps>();
		Click("MoreApps");
		// The first click comes before any ad is ready, so no Unity ad shows, yet Chartboost is
		// still asked on every click.
		Assert.Equal(0, Advertisement.shown);
		Assert.Equal(1, Chartboost.moreAppsAsked);
		Run(0.5f);
		Click("MoreApps");
		Assert.Equal(1, Advertisement.shown);
		Assert.Equal(2, Chartboost.moreAppsAsked);
	}

	[Fact]
	public void UnityAdsInitializeAndShowAtStartOnceReady () {
		UnityAdis ads = new GameObject("Ads").AddComponent<UnityAdis>();
		ads.GameId = "1234";
		ads.initUnityAds = ads.showAdsImmediately = ads.exitFromGameAfterShow = true;
		// The game id goes to Advertisement in the first quarter second. The ad shows only in the
		// next one, once it is ready.
		Run(0.25f);
		Assert.Equal("1234", Advertisement.gameId);
		Assert.Equal(0, Advertisement.shown);
		Assert.False(Engine.quit);
		Run(0.25f);
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void ExitAfterShowQuitsASecondLaterOrAtOnceWithNoAd () {
		UnityAdis ads = new GameObject("Ads").AddComponent<UnityAdis>();
		ads.exitFromGameAfterShow = true;
		// No ad was ever initialized, so showing one quits at once.
		ads.ShowUnityAdis();
		Assert.True(Engine.quit);
		// Reset so the second half can prove the delayed quit.
		Engine.quit = false;
		Advertisement.Initialize("1234", false);
		Run(0.25f);
		ads.ShowUnityAdis();
		// 0.75 s after the show there is no quit yet. By 1.0 s the quit has happened.
		Run(0.75f);
		Assert.Equal(1, Advertisement.shown);
		Assert.False(Engine.quit);
		Run(0.25f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsShownAtStartGiveUpAndQuitWhenNoAdGetsReady () {
		UnityAdis ads = new GameObject("Ads").AddComponent<UnityAdis>();
		ads.showAdsImmediately = ads.exitFromGameAfterShow = true;
		// No ad ever becomes ready. The wait gives up between 5 and 5.25 s.
		Run(5);
		Assert.False(Engine.quit);
		Run(0.25f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsSceneAsksForAnInterstitial () {
		Application.LoadLevel("ads");
		Assert.Equal(0, Chartboost.interstitialsAsked);
		Run(0.25f);
		Assert.Equal(1, Chartboost.interstitialsAsked);
	}

	[Fact]
	public void PreviewShowsTheLevelAndLoadsItAfterTheWait () {
		PlayerPrefs.SetInt("playerLevel", 1);
		Application.LoadLevel("preview");
		Run(0.25f);
		// The stored level 1 is shown as "LEVEL 2", one above the saved value, and level2 loads
		// after the wait.
		Assert.Equal("LEVEL 2", Label("LevelLabel").text);
		Assert.Equal("Loading ...", Label("LoadingLabel").text);
		Assert.Equal(1, Chartboost.interstitialsAsked);
		Run(5);
		Assert.Equal(new[] { "preview", "level2" }, loads);
	}

	[Fact]
	public void PreviewPastTheLastLevelSaysComingSoon () {
		PlayerPrefs.SetInt("playerLevel", 2);
		Application.LoadLevel("preview");
		Run(0.25f);
		Assert.Equal("LEVEL 3", Label("LevelLabel").text);
		Assert.Equal("Coming Soon ...", Label("LoadingLabel").text);
		// Past the last level the saved value is set back to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("playerLevel"));
	}

	[Fact]
	public void InterstitialOnScreenHoldsThePreviewUntilClosed () {
		Application.LoadLevel("preview");
		Run(1);
		Chartboost.displayInterstitial();
		Run(10);
		Assert.Equal(new[] { "preview" }, loads);
		Chartboost.closeInterstitial();
		// The wait restarts when the interstitial closes. At 4.75 s nothing loads, and at 5 s
		// level1 loads.
		Run(4.75f);
		Assert.Equal(new[] { "preview" }, loads);
		Run(0.25f);
		Assert.Equal(new[] { "preview", "level1" }, loads);
	}
}
