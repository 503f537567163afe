/*
 * Keeps one persistent ad manager that starts the Admob, Heyzap and Unity Ads SDKs for the
 * networks in ListAdNetworks and shows banner, interstitial, rewarded, video and native ads from
 * them. Each FncCall method walks a list of networks in order and stores a delegate for the first
 * network that can serve the ad. The matching FncShow method then runs that delegate, and for
 * interstitials and rewarded videos it clears the delegate afterwards. Banner state is split
 * between the chosen banner delegate and two loaded flags that SDK callbacks set. UiManager is
 * told to shift its layout when a banner loads, shows, hides or fails. InitializeAdNetworks, run
 * from Awake, has to finish before any FncCall method, because it creates the Admob ad objects and
 * starts the SDKs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine.Advertisements;

public class AdsManager :  GenericSingleton<AdsManager>
{
    /// <summary>
    /// Order matters: the FncCall methods give priority to earlier entries. InitializeAdNetworks
    /// and the Debug status methods always read this list, even when a different list is passed to
    /// a FncCall method.
    /// </summary>
    public List<EnumAdNetworks> ListAdNetworks = new List<EnumAdNetworks>();

    /// <summary>
    /// Per-network settings read at startup. When an object's Test flag is set,
    /// InitializeAdNetworks overwrites its ids with fixed strings before that SDK starts.
    /// </summary>
    public ClassAdmobAds ClsAdmobAds;
    public ClassHeyzapAds ClsHeyzapAds;
    public ClassUnityAds ClsUnityAds;

    /// <summary>
    /// Holds the banner method chosen by FncCallBanner and stays set until FncDestroyBanner clears
    /// it. Show, hide, destroy and reposition compare it with a freshly built delegate to tell
    /// which network owns the banner.
    /// </summary>
    DelegateShowBanner delegateShowBanner;
    /// <summary>
    /// Set by FncCallInterstitial and cleared by FncShowInterstitial after one call, so each
    /// selection shows at most one ad.
    /// </summary>
    DelegateShowInterstitial delegateShowInterstitial;
    DelegateShowRewardedVideo delegateShowRewardedVideo;
    
    /// <summary>
    /// Cached three-second wait yielded by RequestForAd, so the wait object is built once rather
    /// than on every use.
    /// </summary>
    WaitForSeconds yieldAdRequestDelay = new WaitForSeconds(3);

    #region AdmobAds
    
    /// <summary>
    /// Created by RequestAdmobBannerAd; DestroyAdmobBanner sets it back to null together with its
    /// loaded flag.
    /// </summary>
    BannerView bannerView;
    /// <summary>
    /// Set to true only by HandleAdLoaded; it is cleared on a load failure or a destroy.
    /// </summary>
    bool isAdmobBannerLoaded = false;

    InterstitialAd admobInterstitial;

    RewardBasedVideoAd admobRewardBasedVideo;

    /// <summary>
    /// Time after which a failed interstitial load may start another request.
    /// RequestAdmobInterstitialAd sets it to Time.time plus DelayBeforeAdRequestRecall, which is 3
    /// seconds.
    /// </summary>
    float timerDelayBeforeAdRequestRecall;
    float DelayBeforeAdRequestRecall = 3;

    /// <summary>
    /// Retry deadline for Admob rewarded loads, built the same way. The delay is public so it can
    /// be set from the Inspector.
    /// </summary>
    float timerDelayAdmobRewardedAd;
    public float DelayAdmobRewardedAd = 3;

    #endregion AdmobAds

    #region HeyzapAds

    /// <summary>
    /// Options of the last Heyzap banner shown; FncChangeBannerPosition writes its Position.
    /// </summary>
    HZBannerShowOptions heyzapBanner;

    bool isHeyzapBannerLoaded = false;
    /// <summary>
    /// True when either network reports a loaded banner; FncShowBanner and FncChangeBannerPosition
    /// require it.
    /// </summary>
    bool isBannerAdLoaded
    {
        get { return isAdmobBannerLoaded || isHeyzapBannerLoaded; }
    }

    #endregion HeyzapAds

    #region UnityAds

    #endregion UnityAds

    /// <summary>
    /// Each is advanced by one per FncCallInterstitial or FncCallRewardedAd call and wrapped to 0
    /// at the list length. With three networks the sequence is 1, 2, 0.
    /// </summary>
    int adNetworkInterstitialId;
    int adNetworkRewardedId;

    /// <summary>
    /// Makes the holder parent survive scene loads and keeps only its first child. When a later
    /// scene adds a second AdsManager under the same holder, that copy destroys itself and, not
    /// being child 0, skips InitializeAdNetworks. Only the first instance starts the SDKs.
    /// </summary>
    void Awake()
    {
        SetParent("AdsManagerHolder");

        // Everything from here on assumes SetParent has left transform.parent non-null.
        DontDestroyOnLoad(transform.parent);

        // The loop starts at 1 so child 0 is kept. Destroy takes effect only at the end of the
        // frame, so the child-0 check below still sees every child.
        for (int i = 1; i < transform.parent.childCount; ++i)
            Destroy(transform.parent.GetChild(i).gameObject);

        if (transform.parent.GetChild(0) == transform)
            InitializeAdNetworks();
    }

    /// <summary>
    /// Starts each listed network in a fixed order, Admob, then Heyzap, then Unity, whatever the
    /// order of ListAdNetworks.
    /// </summary>
    void InitializeAdNetworks()
    {
        if (ListAdNetworks.Contains(EnumAdNetworks.Admob))
        {
            // In test mode, all six Admob ad unit ids are replaced by fixed strings before any
            // request is made.
            if (ClsAdmobAds.Test == true)
            {
                ClsAdmobAds.Banner = "ca-app-pub-3940256099942544/6300978111";
                ClsAdmobAds.Interstitial = "ca-app-pub-3940256099942544/1033173712";
                ClsAdmobAds.RewardedVideo = "ca-app-pub-3940256099942544/5224354917";
                ClsAdmobAds.NativeAdvanced = "ca-app-pub-3940256099942544/2247696110";
                ClsAdmobAds.NativeExpressSmallTemplate = "ca-app-pub-3940256099942544/2793859312";
                ClsAdmobAds.NativeExpressLargeTemplate = "ca-app-pub-3940256099942544/2177258514";
            }

            // The SDK is initialized before the first interstitial and rewarded loads. The banner
            // is not requested here; that happens only when FncCallBanner chooses Admob.
            MobileAds.Initialize(ClsAdmobAds.AppId);

            RequestAdmobInterstitialAd();
            RequestAdmobRewardedVideo();
        }

        if (ListAdNetworks.Contains(EnumAdNetworks.Heyzap))
        {
            if (ClsHeyzapAds.Test)
            {
                ClsHeyzapAds.PublisherId = "YOUR_HEYZAP_PUBLISHER_ID";
            }

            // Starts Heyzap and registers its listeners, so it has to come before the Fetch calls
            // below.
            HeyzapCallbackHandlers();

            // Video and rewarded ads are fetched only when enabled in ClsHeyzapAds; the matching
            // Show methods check the same flags.
            if (ClsHeyzapAds.ShowVideoAd == true)
                HZVideoAd.Fetch();

            if (ClsHeyzapAds.ShowRewardedAd == true)
                HZIncentivizedAd.Fetch();
        }

        if (ListAdNetworks.Contains(EnumAdNetworks.Unity))
        {
            if (ClsUnityAds.Test)
            {
                ClsUnityAds.GameId = "YOUR_UNITY_GAME_ID";
            }

            // Test is passed on as the SDK's test-mode argument.
            Advertisement.Initialize(ClsUnityAds.GameId, ClsUnityAds.Test);
        }
    }

    /// <summary>
    /// Picks a banner network only if none is chosen yet: the first Admob or Heyzap entry wins and
    /// Unity entries are skipped. With [Unity, Heyzap, Admob], Heyzap is chosen. A later call
    /// reuses that choice even if a different list is passed. It re-requests an Admob banner or
    /// shows the Heyzap banner again, so FncDestroyBanner must run first to switch networks.
    /// </summary>
    public void FncCallBanner(List<EnumAdNetworks> listAdNetworks = null) // Can call / change / update banner ad through here
    {
        if (listAdNetworks == null)
            listAdNetworks = ListAdNetworks;

        for (int i = 0; i < listAdNetworks.Count; ++i)
        {
            if (delegateShowBanner == null && listAdNetworks[i] == EnumAdNetworks.Admob)
            {
                delegateShowBanner = new DelegateShowBanner(CallAdmobBanner);
				Debug.Log( "Admob Banner is called" );
            }

            else if (delegateShowBanner == null && listAdNetworks[i] == EnumAdNetworks.Heyzap)
            {
                delegateShowBanner = new DelegateShowBanner(ShowHeyzapBannerAd);
				Debug.Log( "Heyzap Banner is called" );
            }
        }

        if (delegateShowBanner != null)
            delegateShowBanner();
    }

    /// <summary>
    /// Clears the previous choice, then takes the first entry whose network has an ad ready. Admob
    /// is checked with IsLoaded, Heyzap with IsAvailable and Unity with the default-placement
    /// IsReady. Example: with [Heyzap, Admob, Unity], Heyzap unavailable and Admob loaded, Admob is
    /// chosen and Unity is never queried. If nothing is ready, nothing shows and nothing is
    /// requested.
    /// </summary>
    public void FncCallInterstitial(List<EnumAdNetworks> listAdNetworks = null) // Can call interstitial through here
    {
        if (listAdNetworks == null)
            listAdNetworks = ListAdNetworks;

        delegateShowInterstitial = null;

        DebugInterstitialAdsStatus();

        for ( int i = 0; i < listAdNetworks.Count; ++i )
        {
            // An Admob entry needs admobInterstitial, which InitializeAdNetworks creates only when
            // ListAdNetworks contains Admob.
            if (delegateShowInterstitial == null && listAdNetworks[i] == EnumAdNetworks.Admob && admobInterstitial.IsLoaded())
            {
                delegateShowInterstitial = new DelegateShowInterstitial(ShowAdmobInterstitial);
				Debug.Log( "Admob Interstitial is called" );
            }

            else if (delegateShowInterstitial == null && listAdNetworks[i] == EnumAdNetworks.Heyzap && HZInterstitialAd.IsAvailable())
            {
                delegateShowInterstitial = new DelegateShowInterstitial(ShowHeyzapInterstitial);
				Debug.Log( "Heyzap Interstitial is called" );
            }

            else if (delegateShowInterstitial == null && listAdNetworks[i] == EnumAdNetworks.Unity && Advertisement.IsReady())
            {
                delegateShowInterstitial = new DelegateShowInterstitial(ShowUnityInterstitial);
				Debug.Log( "Unity Interstitial is called" );
            }
        }

        // With an empty list the counter is reset to 0 on every call, because 1 >= 0.
        adNetworkInterstitialId += 1;

        if (adNetworkInterstitialId >= listAdNetworks.Count)
            adNetworkInterstitialId = 0;

        if (delegateShowInterstitial != null)
            FncShowInterstitial();
    }

    /// <summary>
    /// Only Heyzap serves plain video ads: nothing happens unless the list contains Heyzap.
    /// ShowHeyzapVideoAd still checks the ShowVideoAd flag and availability.
    /// </summary>
    public void FncCallVideoAd(List<EnumAdNetworks> listAdNetworks = null) // Can call video ad through here
    {
        if (listAdNetworks == null)
            listAdNetworks = ListAdNetworks;

        if (listAdNetworks.Contains(EnumAdNetworks.Heyzap))
            FncShowVideoAd();
    }

    /// <summary>
    /// Same first-ready rule as interstitials, but Unity is checked for ClsUnityAds.PlacementId
    /// rather than the default placement.
    /// </summary>
    public void FncCallRewardedAd(List<EnumAdNetworks> listAdNetworks = null) // Can call rewarded video through here
    {
        if (listAdNetworks == null)
            listAdNetworks = ListAdNetworks;

        delegateShowRewardedVideo = null;

        DebugRewardedVideoAdsStatus();

        for ( int i = 0; i < listAdNetworks.Count; ++i )
        {
            if (delegateShowRewardedVideo == null && listAdNetworks[i] == EnumAdNetworks.Admob && admobRewardBasedVideo.IsLoaded())
            {
                delegateShowRewardedVideo = new DelegateShowRewardedVideo(ShowAdmobRewardedVideo);
				Debug.Log( "Admob RewardedVideo is called" );
            }

            else if (delegateShowRewardedVideo == null && listAdNetworks[i] == EnumAdNetworks.Heyzap && HZIncentivizedAd.IsAvailable())
            {
                delegateShowRewardedVideo = new DelegateShowRewardedVideo(ShowHeyzapRewardedVideoAd);
				Debug.Log( "Heyzap RewardedVideo is called" );
            }

            else if (delegateShowRewardedVideo == null && listAdNetworks[i] == EnumAdNetworks.Unity && Advertisement.IsReady(ClsUnityAds.PlacementId))
            {
                delegateShowRewardedVideo = new DelegateShowRewardedVideo(ShowUnityRewardedVideo);
				Debug.Log( "Unity RewardedVideo is called" );
            }
        }

        adNetworkRewardedId += 1;

        if (adNetworkRewardedId >= listAdNetworks.Count)
            adNetworkRewardedId = 0;

        if (delegateShowRewardedVideo != null)
            FncShowRewardedAd();
    }

    /// <summary>
    /// Runs only when the list contains Heyzap.
    /// </summary>
    public void FncCallNativeAd(List<EnumAdNetworks> listAdNetworks = null) // Can call native ad through here
    {
        if (listAdNetworks == null)
            listAdNetworks = ListAdNetworks;

        if (listAdNetworks.Contains(EnumAdNetworks.Heyzap))
            FncShowNativeAd();
    }

    /// <summary>
    /// Shows the chosen network's banner only when that network's own loaded flag is set, then
    /// tells UiManager a banner is present. Delegate == compares target and method, so a new
    /// delegate for CallAdmobBanner equals the stored one when Admob was chosen.
    /// </summary>
    public void FncShowBanner()
    {
        if (delegateShowBanner != null && isBannerAdLoaded == true)
        {
            if (delegateShowBanner == new DelegateShowBanner(CallAdmobBanner) && isAdmobBannerLoaded)
            {
                ShowAdmobBanner();
            }

            else if (delegateShowBanner == new DelegateShowBanner(ShowHeyzapBannerAd) && isHeyzapBannerLoaded)
            {
                ShowHeyzapBannerAd();
            }

            GenericSingleton<UiManager>.Instance.FncChangeUiOffsetBasedOnBannerAd(true);
        }
    }

    /// <summary>
    /// Hides whichever network owns the banner and resets the UI offset. If no banner network was
    /// chosen, it does nothing.
    /// </summary>
    public void FncHideBanner()
    {
        if (delegateShowBanner != null)
        {
            if (delegateShowBanner == new DelegateShowBanner(CallAdmobBanner))
            {
                HideAdmobBanner();
            }

            else if (delegateShowBanner == new DelegateShowBanner(ShowHeyzapBannerAd))
            {
                HideHeyzapBannerAd();
            }

            GenericSingleton<UiManager>.Instance.FncChangeUiOffsetBasedOnBannerAd(false);
        }
    }

    /// <summary>
    /// Destroys the owning network's banner and always clears the choice, so the next FncCallBanner
    /// can pick again.
    /// </summary>
    public void FncDestroyBanner()
    {
        if (delegateShowBanner != null)
        {
            if (delegateShowBanner == new DelegateShowBanner(CallAdmobBanner))
            {
                DestroyAdmobBanner();
            }

            else if (delegateShowBanner == new DelegateShowBanner(ShowHeyzapBannerAd))
            {
                DestroyHeyzapBannerAd();
            }
        }

        delegateShowBanner = null;
    }

    /// <summary>
    /// Needs a loaded banner. For Admob it moves the live view; for Heyzap it only changes Position
    /// in the options kept from the last show.
    /// </summary>
    public void FncChangeBannerPosition(EnumBannerPositions adPos)
    {
        if (isBannerAdLoaded == true)
        {
            if (delegateShowBanner == new DelegateShowBanner(CallAdmobBanner) && isAdmobBannerLoaded)
            {
                if (adPos == EnumBannerPositions.Top)
                {
                    bannerView.SetPosition(GoogleMobileAds.Api.AdPosition.Top);
                }

                else if (adPos == EnumBannerPositions.Bottom)
                {
                    bannerView.SetPosition(GoogleMobileAds.Api.AdPosition.Bottom);
                }
            }

            else if (delegateShowBanner == new DelegateShowBanner(ShowHeyzapBannerAd) && isHeyzapBannerLoaded)
            {
                if (adPos == EnumBannerPositions.Top)
                {
                    heyzapBanner.Position = HZBannerShowOptions.POSITION_TOP;
                }

                else if (adPos == EnumBannerPositions.Bottom)
                {
                    heyzapBanner.Position = HZBannerShowOptions.POSITION_BOTTOM;
                }
            }
        }
    }

    /// <summary>
    /// Runs the chosen interstitial once. Clearing the delegate means a second call without a new
    /// FncCallInterstitial does nothing.
    /// </summary>
    public void FncShowInterstitial()
    {
        if (delegateShowInterstitial != null)
        {
            delegateShowInterstitial();
            delegateShowInterstitial = null;
        }
    }

    /// <summary>
    /// Unlike FncCallVideoAd, this consults no network list.
    /// </summary>
    public void FncShowVideoAd()
    {
        ShowHeyzapVideoAd();
    }

    public void FncShowRewardedAd()
    {
        if (delegateShowRewardedVideo != null)
        {
            delegateShowRewardedVideo();
            delegateShowRewardedVideo = null;
        }
    }

    public void FncShowNativeAd()
    {
        ShowNativeAd();
    }

    #region DebugStatus

    /// <summary>
    /// Logs each network's readiness with the same checks as the selection loop, but over
    /// ListAdNetworks rather than the list that was passed in.
    /// </summary>
    void DebugInterstitialAdsStatus()
    {
        if (ListAdNetworks.Contains(EnumAdNetworks.Admob))
        {
			Debug.Log( "AdmobAd Interstitial Status -------------------------------------: " + admobInterstitial.IsLoaded() );
        }

        if (ListAdNetworks.Contains(EnumAdNetworks.Heyzap))
        {
            Debug.Log( "HeyzapAd Interstitial Status -------------------------------------: " + HZInterstitialAd.IsAvailable() );
        }

        if (ListAdNetworks.Contains(EnumAdNetworks.Unity))
        {
            Debug.Log( "UnityAd Interstitial Status -------------------------------------: " + Advertisement.IsReady());
        }
    }

    void DebugRewardedVideoAdsStatus()
    {
        if (ListAdNetworks.Contains(EnumAdNetworks.Admob))
        {
			Debug.Log( "AdmobAd RewardVideo Status -------------------------------------: " + admobRewardBasedVideo.IsLoaded() );
        }

        if (ListAdNetworks.Contains(EnumAdNetworks.Heyzap))
        {
            Debug.Log( "HeyzapAd RewardVideo Status -------------------------------------: " + HZIncentivizedAd.IsAvailable() );
        }

        if (ListAdNetworks.Contains(EnumAdNetworks.Unity))
        {
            Debug.Log( "UnityAd RewardVideo Status -------------------------------------: " + Advertisement.IsReady(ClsUnityAds.PlacementId));
        }
    }

    #endregion DebugStatus

    #region AdmobAds

    /// <summary>
    /// When run as a coroutine it only waits the cached three seconds.
    /// </summary>
    IEnumerator RequestForAd()
    {
        yield return yieldAdRequestDelay;
    }

    /// <summary>
    /// Every Admob load uses a fresh request built with default settings.
    /// </summary>
    AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    // Admob Banner
    void RequestAdmobBannerAd()
    {
        // Destroys any earlier banner first so only one BannerView exists. The new one is a smart
        // banner placed at the top, and isAdmobBannerLoaded stays false until HandleAdLoaded runs.
        DestroyAdmobBanner();

        bannerView = new BannerView(ClsAdmobAds.Banner, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);

        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        Debug.Log("RequestAdmobBannerAd()");

        // Load the banner with the request.
        bannerView.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// The Admob banner delegate requests a new banner; its loaded flag is set later by
    /// HandleAdLoaded. FncShowBanner and the other banner methods recognize Admob by comparing
    /// against this method.
    /// </summary>
    void CallAdmobBanner()
    {
        RequestAdmobBannerAd();
        Debug.Log("ShowAdmobBanner()");
    }

    void ShowAdmobBanner()
    {
        // Does nothing until a load succeeded, because the view is null after a failed load or a
        // destroy.
        if (isAdmobBannerLoaded == true)
            bannerView.Show();
    }

    void HideAdmobBanner()
    {
        if (isAdmobBannerLoaded == true)
            bannerView.Hide();
    }

    void DestroyAdmobBanner()
    {
        // The view is forgotten with its loaded flag, so it is destroyed once and a new banner
        // counts as loaded only when it loads.
        if (bannerView != null)
            bannerView.Destroy();
        bannerView = null;
        isAdmobBannerLoaded = false;
    }
    
    // Admob Interstitial
    void RequestAdmobInterstitialAd()
    {
        // The previous interstitial is destroyed before it is replaced; each InterstitialAd object
        // here is loaded once.
        if (admobInterstitial != null)
            admobInterstitial.Destroy();

        admobInterstitial = new InterstitialAd(ClsAdmobAds.Interstitial);

        // Called when an ad request has successfully loaded.
        admobInterstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        admobInterstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is clicked.
        admobInterstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the user returned from the app after an ad click.
        admobInterstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        admobInterstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        admobInterstitial.LoadAd(this.CreateAdRequest());
        Debug.Log("RequestAdmobInterstitialAd()");

        // Opens the retry window for HandleInterstitialFailedToLoad. A request at t=10 gives 13,
        // so a failure at t=11 is not retried, while one at t=14 requests again.
        timerDelayBeforeAdRequestRecall = Time.time + DelayBeforeAdRequestRecall;
    }

    void ShowAdmobInterstitial()
    {
        if (admobInterstitial.IsLoaded() == true)
        {
            admobInterstitial.Show();
            Debug.Log("ShowAdmobInterstitial()");
        }
    }

    // Admob Rewarded Ad
    void RequestAdmobRewardedVideo()
    {
        // Takes the plugin's shared rewarded-video instance rather than creating a new ad object.
        admobRewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        admobRewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        admobRewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        admobRewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        admobRewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        admobRewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        admobRewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        admobRewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        // Here the ad unit id goes with the load call; the interstitial gets its id in its
        // constructor instead.
        admobRewardBasedVideo.LoadAd(this.CreateAdRequest(), ClsAdmobAds.RewardedVideo);
        Debug.Log("RequestAdmobRewardedVideo()");

        // Opens the rewarded retry window, DelayAdmobRewardedAd seconds long.
        timerDelayAdmobRewardedAd = Time.time + DelayAdmobRewardedAd;
    }

    void ShowAdmobRewardedVideo()
    {
        if (admobRewardBasedVideo.IsLoaded())
        {
            admobRewardBasedVideo.Show();
            Debug.Log("Admob Rewarded Ad shown");
        }
    }

    /// <summary>
    /// Callers load the next Admob rewarded video through here. In this class, other requests come
    /// only from startup and from a load failure after the retry window.
    /// </summary>
    public void FncRequestAdmobRewardedVideo()
    {
        RequestAdmobRewardedVideo();
    }

    /// <summary>
    /// Admob-only show that leaves delegateShowRewardedVideo untouched and logs when nothing is
    /// loaded.
    /// </summary>
    public void FncShowAdmobRewardedVideo()
    {
        if (admobRewardBasedVideo.IsLoaded())
        {
            ShowAdmobRewardedVideo();
        }

        else
        {
            Debug.Log("Admob Rewarded Ad not loaded.");
        }
    }

    void ShowAdmobNative()
    {
    }

    void ShowAdmobNativeExpressSmallTemplate()
    {
    }

    void ShowAdmobNativeExpressLargeTemplate()
    {
    }

    #region AdmobAdsEventCallbacks

    #region AdmobBannerAdEventCallbacks
    /// <summary>
    /// Runs when the Admob banner loads. It shifts the UI for a banner and sets the flag that
    /// FncShowBanner and FncChangeBannerPosition check.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");

        GenericSingleton<UiManager>.Instance.FncChangeUiOffsetBasedOnBannerAd(true);

        isAdmobBannerLoaded = true;
    }

    /// <summary>
    /// Resets the UI offset and flag, then drops the failed view.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                                            + args.Message);

        GenericSingleton<UiManager>.Instance.FncChangeUiOffsetBasedOnBannerAd(false);
        isAdmobBannerLoaded = false;

        // The banner view is destroyed on failure; the next RequestAdmobBannerAd makes a new one.
        DestroyAdmobBanner();
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
    #endregion AdmobBannerAdEventCallbacks

    #region AdmobInterstitialAdEventCallbacks
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    /// <summary>
    /// Re-requests only after the retry window from the last request has passed, so rapid failures
    /// do not loop. A failure inside the window leaves no interstitial loading.
    /// </summary>
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);

        if (Time.time > timerDelayBeforeAdRequestRecall)
        {
            RequestAdmobInterstitialAd();
        }
    }

    /// <summary>
    /// Starts loading the next interstitial as soon as one opens, so a later FncCallInterstitial
    /// can find it ready.
    /// </summary>
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");

        RequestAdmobInterstitialAd();
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion AdmobInterstitialAdEventCallbacks

    #region AdmobNativeAdEventCallbacks

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender,
                                                  AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdFailedToReceiveAd event received with message: "
                                + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdAdLeftApplication event received");
    }

    #endregion AdmobNativeAdEventCallbacks

    #region AdmobRewardedAdEventCallbacks

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    /// <summary>
    /// Same retry rule as interstitials, using timerDelayAdmobRewardedAd.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);

        if (Time.time > timerDelayAdmobRewardedAd)
        {
            RequestAdmobRewardedVideo();
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Only logs the reward amount and type; no reward is granted here.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + args.Amount.ToString() + " " + args.Type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion AdmobRewardedAdEventCallbacks
    #endregion AdmobAdsEventCallbacks

    #endregion AdmbAds

    #region HeyzapAds
    
    public void FncShowHeyzapMediation()
    {
        HeyzapAds.ShowMediationTestSuite();
    }

    /// <summary>
    /// Always shows the banner at the top and keeps the options for FncChangeBannerPosition.
    /// isHeyzapBannerLoaded is set later by _bannerDisplayListener, not here.
    /// </summary>
    void ShowHeyzapBannerAd()
    {
        HZBannerShowOptions options = new HZBannerShowOptions();
        options.Position = HZBannerShowOptions.POSITION_TOP;
        HZBannerAd.ShowWithOptions(options);
        heyzapBanner = options;
    }

    void HideHeyzapBannerAd()
    {
        HZBannerAd.Hide();
    }

    void DestroyHeyzapBannerAd()
    {
        // The loaded flag is cleared along with the banner, so isBannerAdLoaded stops counting
        // Heyzap.
        HZBannerAd.Destroy();
        isHeyzapBannerLoaded = false;
    }

    void ShowHeyzapInterstitial()
    {
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
    }

    void ShowHeyzapVideoAd()
    {
        // Needs both the enable flag from ClsHeyzapAds and an available ad.
        if (ClsHeyzapAds.ShowVideoAd && HZVideoAd.IsAvailable())
        {
            HZVideoAd.Show();
        }
    }

    void ShowHeyzapRewardedVideoAd()
    {
       // Needs both ShowRewardedAd and an available incentivized ad.
       if (ClsHeyzapAds.ShowRewardedAd && HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
    }

    void ShowNativeAd()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
    }

    /// <summary>
    /// Creates each static listener delegate on the first call and reuses it afterwards. Repeated
    /// calls therefore register the same instances, except the banner listener, which is an
    /// instance method.
    /// </summary>
    void HeyzapCallbackHandlers()
    {
        if (_adNetworkCallback == null)
        {
            _adNetworkCallback = _AdNetworkCallback;
        }

        /*
         * To listen for network callbacks, pass in the HeyzapAds.NetworkCallbackListener object
         * to the Start() method.  Passing 0 as the second parameter results in the default of
         * not showing any test activites.  You can pass in other options to show test Activities or
         * choose not to include mediation.
         */ 
        HeyzapAds.SetNetworkCallbackListener(_adNetworkCallback);
        HeyzapAds.Start(ClsHeyzapAds.PublisherId, HeyzapAds.FLAG_NO_OPTIONS);


        /*
         * Register a listener with the Heyzap object.  Your display listener will 
         * receive all callbacks regardless of whether if you fetch or show the ad.
         */ 

        // BANNER
        HZBannerAd.SetDisplayListener(_bannerDisplayListener);

        // FULLSCREEN
        if (_interstitialDisplayListener == null)
        {
            _interstitialDisplayListener = _InterstitialDisplayListener;
        }
        HZInterstitialAd.SetDisplayListener(_interstitialDisplayListener);

        if (_incentizedDisplayListener == null)
        {
            _incentizedDisplayListener = _IncentizedDisplayListener;
        }
        HZIncentivizedAd.SetDisplayListener(_incentizedDisplayListener);

        if (_videoDisplayListener == null)
        {
            _videoDisplayListener = _VideoDisplayListener;
        }
        HZVideoAd.SetDisplayListener(_videoDisplayListener);

        // OFFERWALL
        if (_offerWallDisplayListener == null) {
            _offerWallDisplayListener = _OfferWallDisplayListener;
        }
        HZOfferWallAd.SetDisplayListener(_offerWallDisplayListener);

        if (_offerWallVirtualCurrencyResponseListener == null) {
            _offerWallVirtualCurrencyResponseListener = _VirtualCurrencyResponseListener;
        } 
        HZOfferWallAd.SetVirtualCurrencyResponseListener(_offerWallVirtualCurrencyResponseListener);

        if (_offerWallVirtualCurrencyErrorListener == null)
        {
            _offerWallVirtualCurrencyErrorListener = _VirtualCurrencyErrorListener;
        }
        HZOfferWallAd.SetVirtualCurrencyErrorListener(_offerWallVirtualCurrencyErrorListener);
    }

    #endregion HeyzapAds

    #region UnityAds

    /// <summary>
    /// Shows the default Unity placement, the same one FncCallInterstitial checked with IsReady.
    /// </summary>
    void ShowUnityInterstitial()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            Debug.Log("ShowUnityInterstitial()");
        }
    }

    void ShowUnityRewardedVideo()
    {
        // There is no readiness check here; FncCallRewardedAd checked IsReady for this placement
        // before choosing this method.
        var options = new ShowOptions { resultCallback = HandleUnityShowResult };
        Advertisement.Show(ClsUnityAds.PlacementId, options);
    }

    /// <summary>
    /// Only logs the outcome. Finished, Skipped and Failed are told apart, but this class grants no
    /// reward.
    /// </summary>
    void HandleUnityShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
        }

        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }

        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }

    #endregion UnityAds

    #region HeyzapAdsCallBackListeners
    /// <summary>
    /// Static, so each listener delegate is built once and shared by every AdsManager instance.
    /// </summary>
    static HeyzapAds.NetworkCallbackListener _adNetworkCallback;
    static HZInterstitialAd.AdDisplayListener _interstitialDisplayListener;
    static HZIncentivizedAd.AdDisplayListener _incentizedDisplayListener;
    static HZVideoAd.AdDisplayListener _videoDisplayListener;
    static HZOfferWallAd.AdDisplayListener _offerWallDisplayListener;
    static HZOfferWallAd.VirtualCurrencyResponseListener _offerWallVirtualCurrencyResponseListener;
    static HZOfferWallAd.VirtualCurrencyErrorListener _offerWallVirtualCurrencyErrorListener;

    static void _AdNetworkCallback(string network, string callback)
    {
        Debug.Log("[" + network + "]: " + callback);
    }
    
    /// <summary>
    /// An instance method, because it writes isHeyzapBannerLoaded. Any state string other than
    /// "loaded" clears the flag, so isBannerAdLoaded follows the latest Heyzap banner event.
    /// </summary>
    void _bannerDisplayListener(string adState, string adTag)
    {
        Debug.Log("BANNER: " + adState + " Tag : " + adTag);

        /*
         * For smart banner ads, you must retrieve the dimensions with Heyzap.HZBannerAd.GetCurrentBannerDimensions()
         * after the banner has been shown.  The sample code below shows one way to handle this.
         */
        if (adState == "loaded")
        {
            // The dimensions are read and logged only; nothing else in this class uses them.
            Rect dimensions = new Rect();
            HZBannerAd.GetCurrentBannerDimensions(out dimensions);
            Debug.Log(String.Format("    (x,y): ({0},{1}) - WxH: {2}x{3}",
                dimensions.x,
                dimensions.y,
                dimensions.width,
                dimensions.height));

            isHeyzapBannerLoaded = true;
        }

        else
        {
            isHeyzapBannerLoaded = false;
        }
    }

    static void _InterstitialDisplayListener(string adState, string adTag)
    {
        Debug.Log("INTERSTITIAL: " + adState + " Tag : " + adTag );
    }

    static void _IncentizedDisplayListener(string adState, string adTag)
    {
        Debug.Log("INCENTIVIZED: " + adState + " Tag : " + adTag);
    }

    static void _VideoDisplayListener(string adState, string adTag)
    {
        Debug.Log("VIDEO: " + adState + " Tag : " + adTag);
    }

    static void _OfferWallDisplayListener(string adState, string adTag)
    {
        Debug.Log("OFFERWALL: " + adState + " Tag : " + adTag);
    }

    static void _VirtualCurrencyResponseListener(VirtualCurrencyResponse response)
    {
        Debug.Log("OFFERWALL VCS Response: id:" + response.CurrencyID +
                  " name: '" + response.CurrencyName +
                  "' amount : " + response.DeltaOfCurrency +
                  " trans: " + response.LatestTransactionID);
    }

    static void _VirtualCurrencyErrorListener(String errorMsg)
    {
        Debug.Log("OFFERWALL VCS Error: " + errorMsg);
    }

    #endregion HeyzapAdsCallBackListeners

    /// <summary>
    /// Parameterless delegate types let each network's show method be stored and invoked alike.
    /// Equality on them compares target and method, which the banner methods rely on.
    /// </summary>
    delegate void DelegateShowBanner();
    delegate void DelegateShowInterstitial();
    delegate void DelegateShowRewardedVideo();
}
