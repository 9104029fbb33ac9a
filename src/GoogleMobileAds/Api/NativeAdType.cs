/*
 * Enumerates native ad kinds; custom template is the only value defined.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
