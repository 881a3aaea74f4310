// Stand-in for the Appodeal ad SDK's API (an ad service, not rebuilt): the constants and static calls
// that AppodealAdsService uses, each passed to the client that AppodealAdsClientFactory returns.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int REWARDED_VIDEO = 2;
		public const int BANNER = 4;
		public const int BANNER_BOTTOM = 8;
		public const int BANNER_TOP = 16;

		private static IAppodealAdsClient _client;

		private static IAppodealAdsClient Client
		{
			get { return _client ?? (_client = AppodealAdsClientFactory.GetAppodealAdsClient()); }
		}

		public static void initialize(string appKey, int adTypes) { Client.initialize(appKey, adTypes); }
		public static void setSmartBanners(bool value) { Client.setSmartBanners(value); }
		public static void setInterstitialCallbacks(IInterstitialAdListener listener) { Client.setInterstitialCallbacks(listener); }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { Client.setRewardedVideoCallbacks(listener); }
		public static void setBannerCallbacks(IBannerAdListener listener) { Client.setBannerCallbacks(listener); }
		public static bool isLoaded(int adTypes) { return Client.isLoaded(adTypes); }
		/// <summary>
		/// Here show returns nothing, unlike the Appodeal plugin, whose show returns a bool telling
		/// whether an ad was shown.
		/// </summary>
		public static void show(int adTypes) { Client.show(adTypes, null); }
		public static void show(int adTypes, string placement) { Client.show(adTypes, placement); }
		public static void showBannerView(int yAxis, int xAxis, string placement) { Client.showBannerView(yAxis, xAxis, placement); }
		public static void hideBannerView() { Client.hideBannerView(); }
		public static void disableWriteExternalStoragePermissionCheck() { Client.disableWriteExternalStoragePermissionCheck(); }
		public static void disableLocationPermissionCheck() { Client.disableLocationPermissionCheck(); }
	}
}
