/*
 * Triggers one ad request on the AdsManager singleton when this object is enabled, disabled or
 * clicked, whichever EnumPointerEvent selects. Each trigger goes through PerformAction, which acts
 * at once or, when TimeActionDelay is positive, first waits in a MEC coroutine. Action then hands
 * off to BtnPress, which dispatches on AdType. Banner requests branch further on BannerEvent, and
 * every other ad type passes ListAdNetworks straight to its matching manager call.
 */
using System;
using System.Collections.Generic;
using MEC;
using UnityEngine;
using UnityEngine.EventSystems;

// usage: when some item is activated during gameplay then use this script to show ad
public class AdHandler : MonoBehaviour, IPointerClickHandler
{
    [Space(5)]
    public EnumAdTypes AdType;
    [Space(5)]
    public List<EnumAdNetworks> ListAdNetworks = new List<EnumAdNetworks>();
    public EnumBannerPositions BannerPosition;
    [Space(5)]
    public EnumBannerEvents BannerEvent = EnumBannerEvents.Show;


    [Tooltip("The delay before the action is performed e.g. If this is the last tutorial hint then wait for some seconds.")]
    [Space(5)] public float TimeActionDelay;
    /// <summary>
    /// Picks which of the three callbacks below fires the ad; None matches none of them, so the
    /// component never acts.
    /// </summary>
    public EnumPointerEvents EnumPointerEvent = EnumPointerEvents.Click;
    public enum EnumPointerEvents
    {
        None,
        Click,
        OnEnable,
        OnDisable,
    }

    void OnEnable()
    {
        if (EnumPointerEvent == EnumPointerEvents.OnEnable)
            PerformAction();
    }

    void OnDisable()
    {
        if (EnumPointerEvent == EnumPointerEvents.OnDisable)
            PerformAction();
    }

    /// <summary>
    /// Unity only calls this when an EventSystem exists and this object can receive raycasts.
    /// </summary>
    public void OnPointerClick(PointerEventData ped)
    {
        if (EnumPointerEvent == EnumPointerEvents.Click)
            PerformAction();
    }
    void PerformAction()
    {
        // A delay of zero or less acts in the same frame; e.g. 2 waits two seconds before Action
        // runs.
        if (TimeActionDelay > 0) Timing.RunCoroutine(DelayedAction(TimeActionDelay));
        else Action();
    }

    void Action()
    {
        BtnPress();
    }

    void BtnPress()
    {
        switch (AdType)
        {
            case EnumAdTypes.Banner:

                // Create requests a banner from the listed networks, then positions and shows it;
                // Show only repositions and shows a banner requested earlier.
                if (BannerEvent == EnumBannerEvents.Create)
                {
                    GenericSingleton<AdsManager>.Instance.FncCallBanner(ListAdNetworks);
                    GenericSingleton<AdsManager>.Instance.FncChangeBannerPosition(BannerPosition);
                    GenericSingleton<AdsManager>.Instance.FncShowBanner();
                }
                else if (BannerEvent == EnumBannerEvents.Show)
                {
                    GenericSingleton<AdsManager>.Instance.FncChangeBannerPosition(BannerPosition);
                    GenericSingleton<AdsManager>.Instance.FncShowBanner();
                }
                else if (BannerEvent == EnumBannerEvents.Hide)
                    GenericSingleton<AdsManager>.Instance.FncHideBanner();
                else if (BannerEvent == EnumBannerEvents.HideAndDestroy)
                {
                    // Hides before destroying, so HideAndDestroy covers both steps; Hide alone
                    // keeps the banner for a later Show.
                    GenericSingleton<AdsManager>.Instance.FncHideBanner();
                    GenericSingleton<AdsManager>.Instance.FncDestroyBanner();
                }

                break;

            // The non-banner types ignore BannerPosition and BannerEvent.
            case EnumAdTypes.Interstitial:
                GenericSingleton<AdsManager>.Instance.FncCallInterstitial(ListAdNetworks);
                break;

            case EnumAdTypes.RewardedVideo:
                GenericSingleton<AdsManager>.Instance.FncCallRewardedAd(ListAdNetworks);
                break;

            case EnumAdTypes.Video:
                GenericSingleton<AdsManager>.Instance.FncCallVideoAd(ListAdNetworks);
                break;

            case EnumAdTypes.Native:
                GenericSingleton<AdsManager>.Instance.FncCallNativeAd(ListAdNetworks);
                break;
        }
    }

    /// <summary>
    /// Timing.WaitForSeconds yields a float, which is why this returns IEnumerator&lt;float&gt; for
    /// MEC.
    /// </summary>
    IEnumerator<float> DelayedAction(float targetTime)
    {
        yield return Timing.WaitForSeconds(targetTime);
        Action();
    }
}
