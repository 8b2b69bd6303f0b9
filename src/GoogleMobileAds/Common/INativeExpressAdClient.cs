using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same lifecycle as IBannerClient: create the view at a preset position or at x,y pixel
    /// coordinates, then load a request into it. After that it can be shown, hidden or destroyed.
    /// Every method returns void, so load results and user actions arrive only through the events.
    /// </summary>
    public interface INativeExpressAdClient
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

        // Creates a NativeExpressAdView with a preset AdSize positon. See the AdPosition enum for
        // possible values.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                       AdPosition position);

        // Creates a NativeExpressAdView with specified x,y pixel coordinate
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x,
                                       int y);

        // Loads ad into the associated NativeExpressAdView.
        void LoadAd(AdRequest request);

        // Shows the NativeExpressAdView on the display. By default, the banner view is visible
        // after creation.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView from the display.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAdView.
        void DestroyNativeExpressAdView();
    }
}
