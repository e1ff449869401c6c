// Stands in for the Google Mobile Ads plugin's AdRequest: what a banner is loaded with.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
