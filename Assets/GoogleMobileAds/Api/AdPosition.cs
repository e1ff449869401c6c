/*
 * Values for placing a banner, top or bottom, passed to CreateBannerView.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
