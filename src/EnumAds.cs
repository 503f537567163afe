public enum EnumAdTypes
{
	Banner,
	Interstitial,
	RewardedVideo,
	Video,
	Native,
}

/// <summary>
/// The ad networks AdsManager can start and call, in ListAdNetworks order.
/// </summary>
public enum EnumAdNetworks
{
	Admob,
	Heyzap,
	Unity,
}

public enum EnumBannerPositions
{
	Top,
	Bottom,
}

public enum EnumBannerEvents
{
	Create,
	Show,
	Hide,
	HideAndDestroy,
}
