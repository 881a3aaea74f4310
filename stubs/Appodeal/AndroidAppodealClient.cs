// Stand-in for the Appodeal Android client, that is for the ad network (not rebuilt): the ad types
// given to initialize are loaded at once, and a shown ad reports to its listener on later frames.
using System.Collections;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Android
{
	public class AndroidAppodealClient : IAppodealAdsClient
	{
		/// <summary>Game seconds that a full-screen ad stays on screen.</summary>
		public const float AdSeconds = 1f;

		private int _loaded;
		private IInterstitialAdListener _interstitialListener;
		private IRewardedVideoAdListener _rewardedListener;
		private IBannerAdListener _bannerListener;
		private MonoBehaviour _player;

		/// <summary>
		/// Here the given types count as loaded at once, unlike the Appodeal SDK, which loads ads
		/// over the network first.
		/// </summary>
		public void initialize(string appKey, int adTypes) { _loaded |= adTypes; }
		/// <summary>
		/// Ignored here.
		/// </summary>
		public void setSmartBanners(bool value) { }
		public void setInterstitialCallbacks(IInterstitialAdListener listener) { _interstitialListener = listener; }
		public void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { _rewardedListener = listener; }
		public void setBannerCallbacks(IBannerAdListener listener) { _bannerListener = listener; }
		public bool isLoaded(int adTypes) { return (_loaded & adTypes) == adTypes; }
		public void disableWriteExternalStoragePermissionCheck() { }
		public void disableLocationPermissionCheck() { }

		public void show(int adTypes, string placement)
		{
			if (_player == null)
			{
				_player = new GameObject("Appodeal").AddComponent<MonoBehaviour>();
				Object.DontDestroyOnLoad(_player);
			}
			_player.StartCoroutine(Play(adTypes));
		}

		private IEnumerator Play(int adTypes)
		{
			yield return null;
			if (adTypes == Appodeal.INTERSTITIAL && _interstitialListener != null) _interstitialListener.onInterstitialShown();
			if (adTypes == Appodeal.REWARDED_VIDEO && _rewardedListener != null) _rewardedListener.onRewardedVideoShown();
			yield return new WaitForSeconds(AdSeconds);
			if (adTypes == Appodeal.INTERSTITIAL && _interstitialListener != null) _interstitialListener.onInterstitialClosed();
			if (adTypes == Appodeal.REWARDED_VIDEO && _rewardedListener != null) _rewardedListener.onRewardedVideoFinished(1, "reward");
		}

		public void showBannerView(int yAxis, int xAxis, string placement)
		{
			Debug.Log("Appodeal banner shown at " + (yAxis == Appodeal.BANNER_TOP ? "top" : "bottom"));
			if (_bannerListener != null) _bannerListener.onBannerShown();
		}

		public void hideBannerView()
		{
			Debug.Log("Appodeal banner hidden");
		}
	}
}
