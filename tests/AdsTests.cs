/*
 * Drives AdsManager through AndroidAppodealClient by advancing the engine clock, and checks what
 * each ad type reports to an IAdsListener. It also checks the audio pause around an interstitial,
 * the wait before the next interstitial, the banner show and hide events, and that a bought
 * FullVersion refuses every ad type. Each test starts from the fresh launch that GameTest builds.
 */
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Android;
using Billing;
using Core.Services;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	private class Listener : IAdsListener
	{
		/// <summary>
		/// Holds each callback as the ad type's name and its result, in call order, so a test can
		/// compare the whole sequence at once.
		/// </summary>
		public readonly List<string> Results = new List<string>();

		public void OnAdsCompleted(AdsType adsType, string result)
		{
			Results.Add(adsType + " " + result);
		}
	}

	[Fact]
	public void InterstitialMutesTheGameWhileShownAndWaitsThreeMinutesForTheNext()
	{
		var listener = new Listener();
		Assert.True(AdsManager.Instance.ShowAds(AdsType.Intersitial, listener));
		// The shown callback is not raised inside ShowAds; it comes on the next engine frame.
		Assert.Empty(listener.Results);
		Engine.Run(Engine.FrameTime);
		Assert.Equal(new[] { "Intersitial shown" }, listener.Results);
		Assert.True(AudioListener.pause);
		// AdSeconds plus a tenth of a second lets the ad run out, so both the close callback and
		// the unpause fall within this run.
		Engine.Run(AndroidAppodealClient.AdSeconds + 0.1f);
		Assert.Equal(new[] { "Intersitial shown", "Intersitial closed" }, listener.Results);
		Assert.False(AudioListener.pause);

		// Just after one interstitial closes, a second request is refused; once 180 more seconds
		// have run it is accepted again.
		Assert.False(AdsManager.Instance.ShowAds(AdsType.Intersitial, listener));
		Engine.Run(180f);
		Assert.True(AdsManager.Instance.ShowAds(AdsType.Intersitial, listener));
	}

	[Fact]
	public void RewardedVideoEndsFinished()
	{
		var listener = new Listener();
		Assert.True(AdsManager.Instance.ShowAds(AdsType.Reward, listener));
		Engine.Run(AndroidAppodealClient.AdSeconds + 0.1f);
		Assert.Equal(new[] { "Reward finished" }, listener.Results);
	}

	[Theory]
	[InlineData(AdsType.BannerTop)]
	[InlineData(AdsType.BannerBottom)]
	public void BannerRaisesShowAndHide(AdsType banner)
	{
		var events = new List<string>();
		AdsManager.Instance.OnBannerShow += () => events.Add("show");
		AdsManager.Instance.OnBannerHide += () => events.Add("hide");
		Assert.True(AdsManager.Instance.ShowAds(banner, new Listener()));
		Assert.True(AdsManager.Instance.IsBannerShowed);
		AdsManager.Instance.HideAds(banner);
		Assert.False(AdsManager.Instance.IsBannerShowed);
		Assert.Equal(new[] { "show", "hide" }, events);
	}

	[Fact]
	public void NoAdOnceTheFullVersionIsBought()
	{
		// The purchase goes straight into the static set, so the finally block takes it out and it
		// does not outlast this test.
		BillingStore.Purchased.Add("FullVersion");
		try
		{
			foreach (AdsType adsType in Enum.GetValues(typeof(AdsType)))
			{
				Assert.False(AdsManager.Instance.ShowAds(adsType, new Listener()));
			}
		}
		finally
		{
			BillingStore.Purchased.Remove("FullVersion");
		}
	}
}
