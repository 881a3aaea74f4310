using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using Core.Services;
using UnityEngine;

public class AppodealAdsService : AdsService, IBannerAdListener, IRewardedVideoAdListener, IInterstitialAdListener, IPermissionGrantedListener
{
	private IAdsListener _listener;

	[SerializeField] private string _iosKey;
	[SerializeField] private string _androidKey;

	private bool _isBannerShowed = false;

	public AppodealAdsService()
	{
		
	}

	void Awake()
	{
		
	}

	public override void Init()
	{
		try
		{
			string key = string.Empty;
	#if UNITY_EDITOR || UNITY_ANDROID
			key = _androidKey;
	#elif UNITY_IOS
			key = _iosKey;
	#endif			
			Appodeal.setSmartBanners(false);
			Appodeal.initialize(key, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO | Appodeal.BANNER);
			Appodeal.setRewardedVideoCallbacks(this);
			Appodeal.setInterstitialCallbacks(this);
			Appodeal.setBannerCallbacks(this);
		}
		catch(Exception)
		{
		}
	}

	public override void ShowAds(AdsType adsType, IAdsListener listener, string placement)
	{
		try
		{
			switch(adsType)
			{
				case AdsType.Intersitial:
				{
					if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
					{
						if (string.IsNullOrEmpty(placement))
						{
							Appodeal.show(Appodeal.INTERSTITIAL);
						}
						else
						{
							Appodeal.show(Appodeal.INTERSTITIAL, placement);
						}
						_listener = listener;
					}
					break;
				}
				case AdsType.Reward:
				{
					if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
					{
						if (string.IsNullOrEmpty(placement))
						{
							Appodeal.show(Appodeal.REWARDED_VIDEO);
						}
						else
						{
							Appodeal.show(Appodeal.REWARDED_VIDEO, placement);
						}
						_listener = listener;
					}
					break;
				}
				case AdsType.Banner:
				case AdsType.BannerBottom:
				{					
					Appodeal.setSmartBanners(false);
					Appodeal.showBannerView(Appodeal.BANNER_BOTTOM, -2, placement);
					_isBannerShowed = true;
					InvokeBannerShow();
					break;
				}
				case AdsType.BannerTop:
				{
					Appodeal.setSmartBanners(false);
					Appodeal.showBannerView(Appodeal.BANNER_TOP, -2, placement);
					_isBannerShowed = true;
					InvokeBannerShow();
					break;
				}
			}
		}
		catch(Exception)
		{
		}
	}

	public override void HideAds(AdsType adsType)
	{
		try
		{
			switch(adsType)
			{
				case AdsType.Banner:
				case AdsType.BannerBottom:
				{
					Appodeal.hideBannerView();
					_isBannerShowed = false;
					InvokeBannerHide();
					break;
				}
				case AdsType.BannerTop:
				{
					Appodeal.hideBannerView();
					_isBannerShowed = false;
					InvokeBannerHide();
					break;
				}
			}
		}
		catch(Exception)
		{
		}
	}

	public override bool IsAdsAvailable(AdsType adsType)
	{
		switch(adsType)
		{
			case AdsType.Intersitial:
			{
				return Appodeal.isLoaded(Appodeal.INTERSTITIAL);
			}
			case AdsType.Reward:
			{
				return Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
			}
			case AdsType.Banner:
			case AdsType.BannerBottom:
			case AdsType.BannerTop:
			{
				return Appodeal.isLoaded(Appodeal.BANNER);
			}
		}
		return false;
	}

	public override bool IsBannerShowed()
	{
		return _isBannerShowed;
	}

	//rewarded video
	public void onRewardedVideoLoaded () {}
    public void onRewardedVideoFailedToLoad() {}
    public void onRewardedVideoShown() { SoundManager.Instance.MuteOnAds(true); Debug.Log("onRewardedVideoShown"); }
    public void onRewardedVideoFinished(int amount, string name) // Reward for the video completed
    {
	    if (_listener != null)
	    {
			_listener.OnAdsCompleted(AdsType.Reward, "finished");
	    }
		SoundManager.Instance.MuteOnAds(false); 

		Debug.Log("onRewardedVideoFinished");
    }
    public void onRewardedVideoClosed(bool finished) { }
    public void onRewardedVideoClosed() { SoundManager.Instance.MuteOnAds(false); Debug.Log("onRewardedVideoClosed"); } // Ad was closed by the user at any point in the video
	
	//interstitial
    public void onInterstitialLoaded() {}
    public void onInterstitialLoaded(bool isPrecache) {}
    public void onInterstitialFailedToLoad() {}
    public void onInterstitialShown() 
    {
	    if (_listener != null)
	    {
			_listener.OnAdsCompleted(AdsType.Intersitial, "shown");
	    }
		SoundManager.Instance.MuteOnAds(true); 
    }
    public void onInterstitialClosed() 
    {
	    if (_listener != null)
	    {
			_listener.OnAdsCompleted(AdsType.Intersitial, "closed");
	    }
		SoundManager.Instance.MuteOnAds(false); 
	}
    public void onInterstitialClicked() {}

    public void writeExternalStorageResponse (int result) {
        if (result == 0) {
            Debug.Log ("WRITE_EXTERNAL_STORAGE permission granted");
        }
        else
        {
            Appodeal.disableWriteExternalStoragePermissionCheck();
            Debug.Log ("WRITE_EXTERNAL_STORAGE permission grant refused");
        }
    }

    public void accessCoarseLocationResponse (int result) {
        if (result == 0) {
            Debug.Log ("ACCESS_COARSE_LOCATION permission granted");
        }
        else
        {
            Appodeal.disableLocationPermissionCheck();
            Debug.Log ("ACCESS_COARSE_LOCATION permission grant refused");
        }

    }

	public void onBannerLoaded() {}
	public void onBannerLoaded(bool isPrecache) {}
	public void onBannerFailedToLoad() {
	}
	public void onBannerShown() {}
	public void onBannerClicked() {}
}
