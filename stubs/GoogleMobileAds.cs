// A plain stand-in for the ad service's banner (GoogleMobileAds.Api), not the service: it shows
// no ads and only tells how tall its banner is on this screen.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static AdSize Banner = new AdSize { height = 50 };
		public int height;
	}

	public class BannerView
	{
		private AdSize size;

		public BannerView(AdSize size, AdPosition position)
		{
			this.size = size;
		}

		// The size is in density-independent pixels, 160 to the inch.
		public float GetHeightInPixels() { return size.height * Screen.dpi / 160f; }
	}
}
