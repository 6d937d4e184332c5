// Stand-in for the Tenlogix ad SDK (GssAdSdk.TenlogixAds), not the SDK: no ad is fetched or shown;
// each call prints what was asked.
namespace GssAdSdk
{
	public static class TenlogixAds
	{
		public const string BannerTopLeftPosition = "top left";

		public static void getBanner(string placement, string position, bool show) { System.Console.WriteLine("banner " + placement + " at " + position); }

		public static void getInterestitial(string placement) { System.Console.WriteLine("interstitial " + placement); }

		public static void destroyBanners() { System.Console.WriteLine("banners removed"); }
	}
}
