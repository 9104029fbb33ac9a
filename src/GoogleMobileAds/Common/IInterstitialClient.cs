namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Defines an interstitial ad that can defer its creation and destruction.
    public interface IInterstitialClient
    {
        // Ad event fired when the interstitial ad has been received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when the interstitial ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when a interstitial.OpenOverlay event has been
        // recorded.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when a interstitial.CloseOverlay event has been
        // recorded.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when a interstitial.LeaveApplication event has been
        // recorded.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a blocking interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad using the specified request.
        void LoadAd(AdRequest request);

        // Indicates whether the interstitial is loaded and can be shown.
        bool IsLoaded();

        // Shows the interstitial.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
