// Stand-in for the Google Mobile Ads SDK (Admob), an ad service that cannot be reached here. A load with
// an empty ad unit id fails: the SDK answers later, so the failure event comes from a coroutine after
// LoadAd has returned. Any other id loads at once. Showing prints a line and raises the showing's events;
// an interstitial or rewarded video shown is used up until it is loaded again.
using System;
using System.Collections.Generic;
using MEC;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom,
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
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

	public static class MobileAds
	{
		public static void Initialize(string appId)
		{
		}
	}

	/// <summary>
	/// What the three kinds of ad share: loading and its events.
	/// </summary>
	public class AdBase
	{
		protected readonly string kind;
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected AdBase(string kind)
		{
			this.kind = kind;
		}

		protected void Load(string adUnitId)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded)
			{
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				Timing.RunCoroutine(FailLater());
			}
		}

		IEnumerator<float> FailLater()
		{
			yield return 0f;
			OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// Shows a loaded ad once: it opens, then raises what comes between, then closes.
		/// </summary>
		protected void ShowOnce(Action whileOpen)
		{
			if (loaded)
			{
				loaded = false;
				Debug.Log("Admob " + kind + " shown");
				OnAdOpening?.Invoke(this, EventArgs.Empty);
				whileOpen?.Invoke();
				OnAdClosed?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Destroy()
		{
			loaded = false;
			Debug.Log("Admob " + kind + " destroyed");
		}
	}

	public class BannerView : AdBase
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner")
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Load(adUnitId);
		}

		public void Show()
		{
			Debug.Log("Admob banner shown");
		}

		public void Hide()
		{
			Debug.Log("Admob banner hidden");
		}

		public void SetPosition(AdPosition adPosition)
		{
			Debug.Log("Admob banner moved to " + adPosition);
		}
	}

	public class InterstitialAd : AdBase
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) : base("interstitial")
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Load(adUnitId);
		}

		public void Show()
		{
			ShowOnce(null);
		}
	}

	public class RewardBasedVideoAd : AdBase
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		RewardBasedVideoAd() : base("rewarded video")
		{
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Load(adUnitId);
		}

		/// <summary>
		/// Watched to the end, so the reward is given.
		/// </summary>
		public void Show()
		{
			ShowOnce(() =>
			{
				OnAdStarted?.Invoke(this, EventArgs.Empty);
				OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
			});
		}
	}
}
