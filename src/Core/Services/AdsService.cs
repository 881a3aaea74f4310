/*
 * Abstract base for ad providers, with banner show and hide events that fire once each:
 * InvokeBannerShow and InvokeBannerHide call every handler and then clear the event, so listeners
 * must subscribe again before the next banner.
 */
using System;
using UnityEngine;

namespace Core.Services
{
	public abstract class AdsService : MonoBehaviour
	{
		public abstract void Init();
		public abstract void ShowAds(AdsType adsType, IAdsListener listener, string placement);
		public abstract void HideAds(AdsType adsType);
		public abstract bool IsAdsAvailable(AdsType adsType);
		public abstract bool IsBannerShowed();

		public event Action OnBannerShow;
		public event Action OnBannerHide;

		public void InvokeBannerShow()
		{
			if (OnBannerShow != null)
			{
				OnBannerShow();
				OnBannerShow = null;
			}
		}

		public void InvokeBannerHide()
		{
			if (OnBannerHide != null)
			{
				OnBannerHide();
				OnBannerHide = null;
			}
		}
	}
}
