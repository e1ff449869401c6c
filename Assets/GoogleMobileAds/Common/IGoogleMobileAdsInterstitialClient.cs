/*
 * Internal interstitial client contract: create by unit id, load a request, check IsLoaded, show,
 * destroy.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void DestroyInterstitial();
        bool IsLoaded();
        void LoadAd(AdRequest request);
        void ShowInterstitial();
    }
}
