// Stands in for the Google Mobile Ads plugin's AdSize: the banner size that admob asks for.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}
}
