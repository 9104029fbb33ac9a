namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Defines a banner that can defer its creation or deallocation.
    public interface IBannerClient
    {
        // Ad event fired when the banner ad has been received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when the banner ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when a banner.OpenOverlay event has been recorded.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when a banner.CloseOverlay event has been recorded.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when a banner.LeaveApplication event has been
        // recorded.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a Banner using the specified, adUnitId, AdSize and Position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a Banner using the specified, adUnitId, AdSize and coordinates.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad using the specified request.
        void LoadAd(AdRequest request);

        // Shows the BannerView on the screen.
        void ShowBannerView();

        // Hides the BannerView from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
