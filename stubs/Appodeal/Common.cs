// Stand-in for the Appodeal ad SDK's common types (an ad service, not rebuilt): the client interface
// and the listener callbacks that the client reports to.
namespace AppodealAds.Unity.Common
{
	public interface IAppodealAdsClient
	{
		void initialize(string appKey, int adTypes);
		void setSmartBanners(bool value);
		void setInterstitialCallbacks(IInterstitialAdListener listener);
		void setRewardedVideoCallbacks(IRewardedVideoAdListener listener);
		void setBannerCallbacks(IBannerAdListener listener);
		bool isLoaded(int adTypes);
		void show(int adTypes, string placement);
		void showBannerView(int yAxis, int xAxis, string placement);
		void hideBannerView();
		void disableWriteExternalStoragePermissionCheck();
		void disableLocationPermissionCheck();
	}

	public interface IInterstitialAdListener
	{
		void onInterstitialShown();
		void onInterstitialClosed();
	}

	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoShown();
		void onRewardedVideoFinished(int amount, string name);
	}

	public interface IBannerAdListener
	{
		void onBannerShown();
	}

	public interface IPermissionGrantedListener
	{
		void writeExternalStorageResponse(int result);
		void accessCoarseLocationResponse(int result);
	}
}
