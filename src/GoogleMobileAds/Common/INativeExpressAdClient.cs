namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Defines a native express ad view that can defer its creation or deallocation.
    public interface INativeExpressAdClient
    {
        // Ad event fired when the ad has been received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when the ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when a NativeExpressAd.OpenOverlay event has been
        // recorded.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when a NativeExpressAd.CloseOverlay event has been
        // recorded.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when a NativeExpressAd.LeaveApplication event has been
        // recorded.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpressAd using the specified, adUnitId, AdSize and Position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a NativeExpressAd using the specified, adUnitId, AdSize and coordinates.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad using the specified request.
        void LoadAd(AdRequest request);

        // Shows the NativeExpressAdView on the screen.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView from the screen.
        void HideNativeExpressAdView();

        // Destroys the ad view.
        void DestroyNativeExpressAdView();
    }
}
