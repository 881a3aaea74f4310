/*
 * Routes ad requests to a list of ad services set in the Unity inspector. Each request is shown
 * through the first service that reports the ad type as available. Nothing is shown once the
 * "FullVersion" product is bought. Interstitials are limited to one per 180 seconds, using a timer
 * that Update advances each frame. Banner show and hide events from a service are relayed through
 * this manager's own events.
 */
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using Core.Services;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	private static AdsManager _instance;

	public static AdsManager Instance { get { return _instance; } }

	[SerializeField]
	private AdsService[] _adsServices;

	public event Action OnBannerShow;
	public event Action OnBannerHide;

	/// <summary>
	/// Starts at the cooldown limit so the first interstitial can show at once; it is reset to 0
	/// after each interstitial shown.
	/// </summary>
	private float _timer = 180f;

	void Start()
	{
		DontDestroyOnLoad(this);
		_instance = this;
		foreach(var adsService in _adsServices)
		{
			adsService.Init();
		}
	}

	void Update()
	{
		_timer += Time.deltaTime;
	}

	public bool ShowAds(AdsType adsType, IAdsListener listener, string placement = null)
	{
		if (IAPController.Instance.IsProductPurchased("FullVersion"))
		{			
			return false;
		}
		if (adsType == AdsType.Intersitial && _timer < 180f)
		{
			return false;
		}
		if (adsType == AdsType.Intersitial)
		{
			Debug.Log("Try to show ads");
		}
		foreach(var adsService in _adsServices)
		{
			if (adsService.IsAdsAvailable(adsType))
			{
				if (adsType == AdsType.Banner || adsType == AdsType.BannerBottom || adsType == AdsType.BannerTop)
				{
					// Services clear their banner handlers after firing once, so the handlers are
					// subscribed again on every banner show.
					adsService.OnBannerShow += BannerShow;
					adsService.OnBannerHide += BannerHide;
				}
				adsService.ShowAds(adsType, listener, placement);
				if (adsType == AdsType.Intersitial)
				{
					_timer = 0f;
				}
				return true;
			}
		}
		return false;
	}
	
	public void HideAds(AdsType adsType)
	{
		foreach(var adsService in _adsServices)
		{
			adsService.HideAds(adsType);

			if (adsType == AdsType.Banner || adsType == AdsType.BannerBottom || adsType == AdsType.BannerTop)
			{
				adsService.OnBannerShow -= BannerShow;
				adsService.OnBannerHide -= BannerHide;
			}
		}
	}

	private void BannerShow()
	{
		if (OnBannerShow != null) OnBannerShow();
	}

	private void BannerHide()
	{
		if (OnBannerHide != null) OnBannerHide();
	}

	public static bool IsAdsEnabled { get { return true; } }

	public bool IsBannerShowed
	{
		get
		{
			bool result = false;
			foreach(var adsService in _adsServices)
			{
				if (adsService.IsBannerShowed())
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
