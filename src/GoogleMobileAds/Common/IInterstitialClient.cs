using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Common interface for all interstitial ad rendering providers (DFP, AdMob).
    public interface IInterstitialClient
    {
        // See Interstitial.OnAdLoaded
        event EventHandler<EventArgs> OnAdLoaded;

        // See Interstitial.OnAdFailedToLoad
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // See Interstitial.OnAdOpening
        event EventHandler<EventArgs> OnAdOpening;

        // See Interstitial.OnAdClosed
        event EventHandler<EventArgs> OnAdClosed;

        // See Interstitial.OnAdLeavingApplication
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // See Interstitial.CreateInterstitialAd
        void CreateInterstitialAd(string adUnitId);

        // See Interstitial.LoadAd
        void LoadAd(AdRequest request);

        // See Interstitial.IsLoaded
        bool IsLoaded();

        // See Interstitial.Show
        void ShowInterstitial();

        // See Interstitial.DestroyInterstitial
        void DestroyInterstitial();
    }
}
