// The start: plays the engine's part. It loads the game's scenes, runs frames and delivers a few taps
// and calls to each job, printing what happens.
using System;
using System.Linq;
using Core.Gameplay;
using Core.Services;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Prints each ad result that AdsManager reports back.
	/// </summary>
	private class AdsListener : IAdsListener
	{
		public void OnAdsCompleted(AdsType adsType, string result)
		{
			Console.WriteLine("Ad " + adsType + ": " + result);
		}
	}

	public static void Main()
	{
		GameScene.Boot();
		// 0.1 s is five frames of 0.02 s, enough for the kept managers' Start calls before
		// MainMenu loads.
		Engine.Run(0.1f);
		GameScene.LoadMainMenu();
		Engine.Run(0.5f);
		Console.WriteLine("Reminder counter saved: " + NotificationController.Instance.NotificationCounter);
		foreach (var pending in AndroidLocalNotificationCenter.Pending.Values)
			Console.WriteLine("Pending reminder '" + pending.Message + "' due " + pending.Due);

		Step("A tap on the play button");
		// SendMessage calls OnClick on every script of the button, here its ButtonSounds.
		GameScene.SoundButton.SendMessage("OnClick");

		Step("A tap on the rate button, two stars and a letter");
		GameScene.PopupButton.GetComponent<Button>().onClick.Invoke();
		// The rate button's popup is expected as the container's first child.
		var vote = PopupContainer.Instance.transform.GetChild(0).GetComponent<VotingController>();
		vote.Voting(1);
		Engine.Run(1.1f);
		Console.WriteLine("Stars lit: " + vote.Stars.Count(s => s.texture == vote.EnabledStarSprite.texture) + ", feedback form shown: " + vote.SendPanel.activeSelf);
		vote.InputText.text = "Great game, but the soup boils over too fast.";
		vote.Confirm();
		Engine.Run(0.1f);
		// The backdrop's Button closes open popups; the count after it shows whether the vote
		// popup went.
		PopupContainer.Instance.GetComponent<Button>().onClick.Invoke();
		Console.WriteLine("Popups open after a tap on the backdrop: " + PopupContainer.Instance.transform.childCount);

		Step("An interstitial and a banner");
		var listener = new AdsListener();
		Console.WriteLine("Interstitial shown: " + AdsManager.Instance.ShowAds(AdsType.Intersitial, listener));
		// 1.5 s is 75 frames, longer than the one frame plus AdSeconds that AndroidAppodealClient
		// takes between an interstitial's shown and closed callbacks.
		Engine.Run(1.5f);
		Console.WriteLine("Second interstitial shown: " + AdsManager.Instance.ShowAds(AdsType.Intersitial, listener));
		AdsManager.Instance.ShowAds(AdsType.BannerBottom, listener);
		Console.WriteLine("Banner showed: " + AdsManager.Instance.IsBannerShowed);
		AdsManager.Instance.HideAds(AdsType.BannerBottom);
		Console.WriteLine("Banner showed: " + AdsManager.Instance.IsBannerShowed);

		Step("Analytics");
		AnalyticsManager.Instance.LogScreen("MainMenu");
		AnalyticsManager.Instance.LogEvent("Level:Complete:5:120");
		AnalyticsManager.Instance.LogTransaction("T-1", "Store", "Full version", "FullVersion", "Upgrade", 2.99, 1, "USD");

		Step("Cooking for three seconds");
		GameplayBase.Instance.State = GameplayState.InProgress;
		// 3 s is 150 frames, all of them with the state InProgress.
		Engine.Run(3f);
		Console.WriteLine("Gameplay time: " + GameplayBase.Instance.GameplayTime.ToString("0.0") + " s");
	}

	private static void Step(string title)
	{
		// A blank line and then a heading separate the printed steps.
		Console.WriteLine();
		Console.WriteLine("== " + title);
	}
}
