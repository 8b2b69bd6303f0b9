using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing, so results arrive only through the two events. Subscribe to them
    /// before loading.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Occurs when an ad fails to load. Occurs when the ad receives no refill on load. Not a
        // guarantee that a subsequent attempt to load the ad will succeed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a custom native template ad is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads ad.
        void LoadAd(AdRequest request);
    }
}
