// Stand-in for the Heyzap ads SDK, an ad service that cannot be reached here. Start with an empty
// publisher id fails, and then no ad loads. Once started, Heyzap fetches its interstitial by itself,
// a video or incentivized ad once fetched, and a banner when shown; each tells its display listener.
// Showing prints a line; a full-screen ad shown is used up until it is fetched again.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public delegate void NetworkCallbackListener(string network, string callback);
		static NetworkCallbackListener networkListener;
		internal static bool started;

		public static void SetNetworkCallbackListener(NetworkCallbackListener listener)
		{
			networkListener = listener;
		}

		public static void Start(string publisherId, int options)
		{
			started = !string.IsNullOrEmpty(publisherId);
			HZVideoAd.available = HZIncentivizedAd.available = false;
			HZInterstitialAd.Fetch();
			networkListener?.Invoke("heyzap", started ? "initialized" : "error");
		}

		public static void ShowMediationTestSuite()
		{
			Debug.Log("Heyzap mediation test suite shown");
		}
	}

	/// <summary>
	/// What the full-screen ads share; each kind has its own listener and ad.
	/// </summary>
	public class HZFullScreenAd<T>
	{
		public delegate void AdDisplayListener(string state, string tag);
		static AdDisplayListener listener;
		internal static bool available;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Fetch()
		{
			available = HeyzapAds.started;
			listener?.Invoke(available ? "available" : "fetch_failed", "default");
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			if (available)
			{
				available = false;
				Debug.Log("Heyzap " + typeof(T).Name + " shown");
				listener?.Invoke("show", "default");
				listener?.Invoke("hide", "default");
			}
			else
			{
				listener?.Invoke("failed", "default");
			}
		}
	}

	public class HZInterstitialAd : HZFullScreenAd<HZInterstitialAd>
	{
	}

	public class HZVideoAd : HZFullScreenAd<HZVideoAd>
	{
	}

	public class HZIncentivizedAd : HZFullScreenAd<HZIncentivizedAd>
	{
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_TOP = "top";
		public const string POSITION_BOTTOM = "bottom";
		public string Position = POSITION_BOTTOM;
	}

	public class HZBannerAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		static AdDisplayListener listener;
		static bool shown;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			shown = HeyzapAds.started;
			if (shown)
			{
				Debug.Log("Heyzap banner shown at " + options.Position);
			}
			listener?.Invoke(shown ? "loaded" : "error", "default");
		}

		/// <summary>
		/// A standard banner's size, once one is shown.
		/// </summary>
		public static bool GetCurrentBannerDimensions(out Rect dimensions)
		{
			dimensions = shown ? new Rect(0, 0, 320, 50) : new Rect();
			return shown;
		}

		public static void Hide()
		{
			Debug.Log("Heyzap banner hidden");
		}

		public static void Destroy()
		{
			shown = false;
			Debug.Log("Heyzap banner destroyed");
		}
	}

	public class HZOfferWallAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		public delegate void VirtualCurrencyResponseListener(VirtualCurrencyResponse response);
		public delegate void VirtualCurrencyErrorListener(string errorMsg);

		public static void SetDisplayListener(AdDisplayListener listener)
		{
		}

		public static void SetVirtualCurrencyResponseListener(VirtualCurrencyResponseListener listener)
		{
		}

		public static void SetVirtualCurrencyErrorListener(VirtualCurrencyErrorListener listener)
		{
		}
	}

	public class VirtualCurrencyResponse
	{
		public string CurrencyID, CurrencyName, LatestTransactionID;
		public float DeltaOfCurrency;
	}
}
