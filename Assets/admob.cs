using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

// The banner at the bottom of the start menu. Stages find this object by name and destroy the ad.
public class admob : MonoBehaviour {
	public string ad_unit_id;

	private IGoogleMobileAdsBannerClient banner;

	void requestAd(){
		banner = new BannerClient();
		banner.CreateBannerView(ad_unit_id, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd(new AdRequest.Builder().Build());
		banner.ShowBannerView();
	}

	void DestroyAd(){
		if(banner != null)
		banner.DestroyBannerView();
		banner = null;
	}
}
