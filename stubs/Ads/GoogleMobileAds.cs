// Stand-in for the ad network's API (GoogleMobileAds.Api): requests and sizes as plain values, and
// the rewarded video ad, always filled and always watched to the end. No network is reached.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public AdSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdRewarded, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }
        public bool IsLoaded() { return loaded; }
        /// <summary>A loaded ad plays to the end for the viewer, then is used up.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
            if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
            if (OnAdRewarded != null) OnAdRewarded(this, EventArgs.Empty);
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
