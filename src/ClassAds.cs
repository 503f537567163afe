using System;

/// <summary>
/// Each network's ids start from ProductInfo's production ids; AdsManager puts the test ids in
/// place when Test is on.
/// </summary>
[Serializable]
public class ClassAdmobAds
{
	public bool Test;
	public string AppId = ProductInfo.AdmobAppId;
	public string Banner = ProductInfo.AdmobBannerId;
	public string Interstitial = ProductInfo.AdmobInterstitialId;
	public string RewardedVideo = ProductInfo.AdmobRewardedVideoId;
	public string NativeAdvanced = ProductInfo.AdmobNativeAdvancedId;
	public string NativeExpressSmallTemplate = ProductInfo.AdmobNativeExpressSmallTemplateId;
	public string NativeExpressLargeTemplate = ProductInfo.AdmobNativeExpressLargeTemplateId;
}

[Serializable]
public class ClassHeyzapAds
{
	public bool Test;
	public string PublisherId = ProductInfo.HeyzapPublisherId;
	public bool ShowVideoAd;
	public bool ShowRewardedAd;
}

[Serializable]
public class ClassUnityAds
{
	public bool Test;
	public string GameId = ProductInfo.UnityId;
	/// <summary>
	/// Unity Ads' own name for its rewarded video placement.
	/// </summary>
	public string PlacementId = "rewardedVideo";
}
