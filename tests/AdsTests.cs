/*
 * Tests the ad manager singleton through the example host, mostly from build index 1. Each test
 * drives the game with command strings through Run (call a method on a named object, click a named
 * button, wait some seconds) or calls AdsManager methods directly. It then checks the console text
 * that GameTest gathers in Output, mostly for log messages from the ad networks. Count tallies the
 * exact occurrences of a message, so tests can assert that something happened once, twice or not
 * at all.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// Read from the singleton on every use rather than cached, so after a scene change it gives
	/// whatever instance the singleton holds then; the first test compares it with the manager
	/// found before the load.
	/// </summary>
	static AdsManager Ads
	{
		get { return GenericSingleton<AdsManager>.Instance; }
	}

	/// <summary>
	/// With no arguments this gives an empty list, which the interstitial test passes to check that
	/// nothing is shown.
	/// </summary>
	static List<EnumAdNetworks> List(params EnumAdNetworks[] networks)
	{
		return new List<EnumAdNetworks>(networks);
	}

	/// <summary>
	/// Regex.Escape makes the text match literally, so brackets and parentheses in messages such as
	/// "[heyzap]: initialized" or "RequestAdmobBannerAd()" are not read as pattern syntax; matches
	/// are counted without overlap.
	/// </summary>
	int Count(string text)
	{
		return Regex.Matches(Output, Regex.Escape(text)).Count;
	}

	[Fact]
	public void OneManagerStartsEachNetworkWithTestIdsAndIsKeptAcrossScenes()
	{
		Host.Start(1);
		AdsManager first = Find<AdsManager>("AdsManager");
		Assert.Equal("AdsManagerHolder", first.transform.parent.name);
		Assert.Equal(ProductInfo.AdmobBannerIdTest, first.ClsAdmobAds.Banner);
		Assert.Equal(ProductInfo.AdmobInterstitialIdTest, first.ClsAdmobAds.Interstitial);
		Assert.Contains("RequestAdmobRewardedVideo()", Output);
		Assert.Contains("[heyzap]: initialized", Output);
		Assert.True(Advertisement.IsReady());

		// After loading build index 2 through the fader, the holder must still have one child and
		// the same manager, and Heyzap's init message must still appear only once, so the new
		// scene does not start the networks a second time.
		Run("call SceneFader FncLoadScene 2", "wait 2");
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, first.transform.parent.childCount);
		Assert.True(first);
		Assert.Same(first, Ads);
		Assert.Equal(1, Count("[heyzap]: initialized"));

		// With the banner destroyed, FncCallBanner shows Heyzap's banner once, and hide then show
		// adds a second "Heyzap banner shown", giving the count of two.
		Run("call AdsManager FncDestroyBanner");
		Ads.FncCallBanner(List(EnumAdNetworks.Heyzap));
		Run("call AdsManager FncHideBanner", "call AdsManager FncShowBanner");
		Assert.Equal(2, Count("Heyzap banner shown"));
	}

	[Fact]
	public void BannersAreShownMovedHiddenAndDestroyedOnAdmobAndHeyzap()
	{
		// Starting scene 1 is expected to show an Admob banner without any call from the test.
		Host.Start(1);
		Assert.Contains("Admob banner shown", Output);
		Run("call AdsManager FncChangeBannerPosition Bottom", "call AdsManager FncHideBanner", "call AdsManager FncDestroyBanner");
		Assert.Contains("Admob banner moved to Bottom", Output);
		Assert.Contains("Admob banner hidden", Output);
		Assert.Contains("Admob banner destroyed", Output);

		// The list names Unity before Heyzap, yet the test expects Heyzap's banner, at the top.
		Ads.FncCallBanner(List(EnumAdNetworks.Unity, EnumAdNetworks.Heyzap));
		Assert.Contains("Heyzap banner shown at top", Output);
		Run("call AdsManager FncShowBanner", "call AdsManager FncHideBanner", "call AdsManager FncDestroyBanner");
		// One show from FncCallBanner plus one from FncShowBanner make the two.
		Assert.Equal(2, Count("Heyzap banner shown"));
		Assert.Contains("Heyzap banner hidden", Output);
		Assert.Contains("Heyzap banner destroyed", Output);
	}

	[Fact]
	public void BannerNetworkIsChosenOnceUntilDestroyedAndAFailedLoadResetsTheUiOffset()
	{
		// A banner is already up from scene start, so this call is expected to give only a second
		// RequestAdmobBannerAd() and no Heyzap banner at all; the network chosen first stays until
		// the banner is destroyed.
		Host.Start(1);
		Ads.FncCallBanner(List(EnumAdNetworks.Heyzap));
		Assert.Equal(2, Count("RequestAdmobBannerAd()"));
		Assert.DoesNotContain("Heyzap banner", Output);

		// A top banner leaves the canvas's top edge 100 units down. An empty Admob id makes the
		// next request fail with "No ad unit id", and after that failure the offset must be back
		// at 0.
		RectTransform canvas = (RectTransform)GameObject.Find("Canvas").transform;
		Assert.Equal(-100, canvas.offsetMax.y);
		Ads.ClsAdmobAds.Banner = "";
		Run("call AdsManager FncDestroyBanner", "call AdsManager FncCallBanner", "wait 0.1");
		Assert.Contains("HandleFailedToReceiveAd event received with message: No ad unit id", Output);
		Assert.Equal(0, canvas.offsetMax.y);
	}

	[Fact]
	public void InterstitialClickShowsTheFirstReadyNetwork()
	{
		// One click on the scene-1 interstitial button must give exactly one interstitial, and it
		// must go through Admob.
		Host.Start(1);
		Run("click Btn_Interstitial");
		Assert.Equal(1, Count("Admob Interstitial is called"));
		Assert.Equal(1, Count("interstitial shown"));
	}

	[Fact]
	public void InterstitialGoesToTheFirstReadyNetworkInListOrderAndNoneForAnEmptyList()
	{
		// Heyzap, first in the list, shows the first time. On the second call Heyzap's count stays
		// at one and Admob shows instead. The empty list and a Heyzap-only list then add nothing
		// to either count.
		Host.Start(1);
		Ads.FncCallInterstitial(List(EnumAdNetworks.Heyzap, EnumAdNetworks.Admob));
		Assert.Contains("Heyzap HZInterstitialAd shown", Output);
		Ads.FncCallInterstitial(List(EnumAdNetworks.Heyzap, EnumAdNetworks.Admob));
		Assert.Equal(1, Count("Heyzap HZInterstitialAd shown"));
		Assert.Contains("Admob interstitial shown", Output);
		Ads.FncCallInterstitial(List());
		Ads.FncCallInterstitial(List(EnumAdNetworks.Heyzap));
		Assert.Equal(1, Count("Heyzap HZInterstitialAd shown"));
		Assert.Equal(1, Count("Admob interstitial shown"));
	}

	[Fact]
	public void FailedAdmobInterstitialIsRequestedAgainOnlyAfterItsDelay()
	{
		// The first wait lets the start-up request run. The empty id then makes the reload after
		// the opened event fail. After 3.5 seconds there is one logged failure and two requests in
		// all. Calling the failure handler by hand with "No fill" then gives a third request
		// within one more second.
		Host.Start(1);
		Run("wait 0.1");
		Ads.ClsAdmobAds.Interstitial = "";
		Ads.HandleInterstitialOpened(null, null);
		Run("wait 3.5");
		Assert.Equal(1, Count("HandleInterstitialFailedToLoad"));
		Assert.Equal(2, Count("RequestAdmobInterstitialAd()"));
		Ads.HandleInterstitialFailedToLoad(null, new AdFailedToLoadEventArgs { Message = "No fill" });
		Run("wait 1");
		Assert.Equal(3, Count("RequestAdmobInterstitialAd()"));
	}

	[Fact]
	public void RewardedVideosShowOnAdmobHeyzapAndUnityWithUnitysResultHandled()
	{
		// The first show succeeds. The second show reports "not loaded" until
		// FncRequestAdmobRewardedVideo loads another, and the show after that makes two.
		Host.Start(1);
		Run("call AdsManager FncCallRewardedAd", "call AdsManager FncShowAdmobRewardedVideo");
		Assert.Equal(1, Count("Admob rewarded video shown"));
		Assert.Contains("Admob Rewarded Ad not loaded.", Output);
		Run("call AdsManager FncRequestAdmobRewardedVideo", "call AdsManager FncShowAdmobRewardedVideo");
		Assert.Equal(2, Count("Admob rewarded video shown"));

		// With a list of Admob then Heyzap, this call shows Heyzap's incentivized ad. Unity's show
		// must log both the placement and the completed-video result.
		Ads.FncCallRewardedAd(List(EnumAdNetworks.Admob, EnumAdNetworks.Heyzap));
		Assert.Contains("Heyzap HZIncentivizedAd shown", Output);
		Ads.FncCallRewardedAd(List(EnumAdNetworks.Unity));
		Assert.Contains("Unity ad shown: rewardedVideo", Output);
		Assert.Contains("Video completed - Offer a reward to the player", Output);
	}

	[Fact]
	public void VideoAndNativeAdsShowHeyzapsOnlyWhileItsVideoIsOn()
	{
		// The native ad call is expected to show Heyzap's incentivized ad.
		Host.Start(1);
		Run("call AdsManager FncCallVideoAd", "call AdsManager FncCallNativeAd");
		Assert.Contains("Heyzap HZVideoAd shown", Output);
		Assert.Contains("Heyzap HZIncentivizedAd shown", Output);

		// With ShowVideoAd off the video call shows nothing, and with a list holding only Admob it
		// shows nothing either, so the count stays at the one show from above.
		HZVideoAd.Fetch();
		Ads.ClsHeyzapAds.ShowVideoAd = false;
		Run("call AdsManager FncCallVideoAd");
		Ads.ClsHeyzapAds.ShowVideoAd = true;
		Ads.FncCallVideoAd(List(EnumAdNetworks.Admob));
		Assert.Equal(1, Count("HZVideoAd shown"));
	}

	[Fact]
	public void AdHandlerActsAfterItsDelayEvenWhenGoneAndOnDisable()
	{
		// With a one-second delay, destroying the button half a second after the click does not
		// cancel the action: there is nothing at 0.9 s and one interstitial at 1.1 s.
		Host.Start(1);
		AdHandler handler = Find<AdHandler>("Btn_Interstitial");
		handler.TimeActionDelay = 1;
		Run("click Btn_Interstitial", "wait 0.5");
		Object.Destroy(handler.gameObject);
		Run("wait 0.4");
		Assert.DoesNotContain("Interstitial is called", Output);
		Run("wait 0.2");
		Assert.Equal(1, Count("Admob Interstitial is called"));

		// A handler set to OnDisable ignores the click and acts only when its object is
		// deactivated.
		AdHandler onDisable = new GameObject("VideoAd", typeof(AdHandler)).GetComponent<AdHandler>();
		onDisable.AdType = EnumAdTypes.Video;
		onDisable.EnumPointerEvent = AdHandler.EnumPointerEvents.OnDisable;
		onDisable.ListAdNetworks = List(EnumAdNetworks.Heyzap);
		Run("click VideoAd");
		Assert.DoesNotContain("HZVideoAd shown", Output);
		onDisable.gameObject.SetActive(false);
		Assert.Contains("Heyzap HZVideoAd shown", Output);
	}

	[Fact]
	public void HeyzapTestSuiteIsShown()
	{
		Host.Start(1);
		Run("call AdsManager FncShowHeyzapMediation");
		Assert.Contains("Heyzap mediation test suite shown", Output);
	}
}
