// Stands in for the Google Mobile Ads plugin's banner client and Google's ad service: it fetches
// and shows nothing, keeps the banner's state and logs each call.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		string state = "none";

		void change(string to)
		{
			state = to;
			Debug.Log("ad banner " + state);
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			change("created (" + adUnitId + ", " + adSize.Width + "x" + adSize.Height + ", " + position + ")");
		}

		public void DestroyBannerView() { change("destroyed"); }

		public void HideBannerView() { change("hidden"); }

		public void LoadAd(AdRequest request) { change("loaded"); }

		public void ShowBannerView() { change("shown"); }
	}
}
