using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Lifecycle: create the view with either CreateBannerView overload, then load a request into
    /// it. Show and hide only toggle visibility, and DestroyBannerView ends the view. Every method
    /// returns void, so load outcomes and clicks reach callers only through the events.
    /// </summary>
    public interface IBannerClient
    {
        // Occurs when an ad is loaded
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an ad fails to load. Occurs when the ad receives no refill on load. Not a
        // guarantee that a subsequent attempt to load the ad will succeed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when the user is about to return to the app after an ad click.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when an ad would automatically take the user outside the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView with a preset AdSize positon. See the AdPosition enum for possible values.
        void CreateBannerView(string adUnitId, AdSize adSize,
                              AdPosition position);

        // Creates a BannerView with specified x,y pixel coordinate
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads ad into the associated BannerView.
        void LoadAd(AdRequest request);

        // Shows the BannerView on the display. By default, the banner view is visible after creation.
        void ShowBannerView();

        // Hides the BannerView from the display.
        void HideBannerView();

        // Destroys the banner view
        void DestroyBannerView();
    }
}
