// Stand-in for the game's facade over its ad networks (AdsManager): it keeps what the game asked
// to show, for the host and the tests; a rewarded ad is always watched to the end.
using System;
using UnityEngine;

public class AdsManager
{
    /// <summary>Always there, across scenes.</summary>
    public static readonly AdsManager Instance = new AdsManager();

    public bool bannerShown, nativeShown;
    /// <summary>"top-left" or "bottom" while the banner shows.</summary>
    public string bannerPosition;
    public int interstitialsShown, failAdsShown, rewardedShown;

    public void ShowBannerAtTopLeft() { bannerShown = true; bannerPosition = "top-left"; }
    public void ShowBannerAtBottom() { bannerShown = true; bannerPosition = "bottom"; }
    public void HideBanner() { bannerShown = false; bannerPosition = null; }
    public void native_admob() { nativeShown = true; }
    public void HideBanner_native() { nativeShown = false; }
    public void ShowInterstitial() { interstitialsShown++; }
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp() { failAdsShown++; }

    /// <summary>Plays a rewarded ad to the end and hands the reward to the game's handler.</summary>
    public void ShowRewardedUnityAppLovin()
    {
        rewardedShown++;
        if (RewardedVideo_Admob.inst != null) RewardedVideo_Admob.inst.HandleOnAdRewarded(this, EventArgs.Empty);
    }

    /// <summary>Forgets all it was asked, as at a fresh start.</summary>
    public void Reset()
    {
        bannerShown = nativeShown = false;
        bannerPosition = null;
        interstitialsShown = failAdsShown = rewardedShown = 0;
    }
}
