/*
 * Internal callback contract for ad events: loaded, failed with message, opened, closing, closed,
 * left application.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IAdListener
    {
        void FireAdClosed();
        void FireAdClosing();
        void FireAdFailedToLoad(string message);
        void FireAdLeftApplication();
        void FireAdLoaded();
        void FireAdOpened();
    }
}
