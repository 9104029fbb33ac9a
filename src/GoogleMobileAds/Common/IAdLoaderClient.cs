namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Defines an AdLoader that can request native ads.
    public interface IAdLoaderClient
    {
        // A native ad failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // A Native custom template ad has loaded, and can be displayed.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad using the target ad request.
        void LoadAd(AdRequest request);
    }
}
