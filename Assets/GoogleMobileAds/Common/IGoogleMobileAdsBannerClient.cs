/*
 * Internal banner client contract: create with unit id, size and position, then load, show, hide,
 * destroy.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void DestroyBannerView();
        void HideBannerView();
        void LoadAd(AdRequest request);
        void ShowBannerView();
    }
}
