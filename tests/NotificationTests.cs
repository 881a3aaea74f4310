/*
 * Checks the notification counter that NotificationController keeps in PlayerPrefs, and the
 * all-fed reminder that ScheduleAllFedNotification puts in the Android local notification center's
 * pending list.
 */
using System;
using UnityEngine;
using Xunit;

public class NotificationTests : GameTest
{
	[Fact]
	public void CounterIsSeededOnFirstLaunchThenReadAndChanged()
	{
		// On a first launch, with prefs cleared by GameTest, the counter is seeded to 5 and
		// localPushAccess is stored as 0.
		Assert.Equal(5, PlayerPrefs.GetInt("notifCounter"));
		Assert.True(PlayerPrefs.HasKey("localPushAccess"));
		Assert.Equal(0, PlayerPrefs.GetInt("localPushAccess"));

		PlayerPrefs.SetInt("notifCounter", 3);
		// A new controller reads the stored counter. ChangeNotifCounter with no argument lowers it
		// by one, and with an argument stores that value.
		var controller = new GameObject("NextLaunch").AddComponent<NotificationController>();
		Assert.Equal(3, controller.NotificationCounter);
		controller.ChangeNotifCounter();
		Assert.Equal(2, PlayerPrefs.GetInt("notifCounter"));
		controller.ChangeNotifCounter(8);
		Assert.Equal(8, PlayerPrefs.GetInt("notifCounter"));
	}

	[Fact]
	public void AllFedReminderIsPendingOnceForTheAssetsDelay()
	{
		var info = NotificationController.Instance.AllFedNotificationInfo;
		AndroidLocalNotificationCenter.Pending.Clear();
		var now = DateTime.Now;
		new GameObject("Reminder").AddComponent<ScheduleAllFedNotification>();
		Engine.Run(Engine.FrameTime);
		var pending = Assert.Single(AndroidLocalNotificationCenter.Pending.Values);
		Assert.Equal(info.Text, pending.Message);
		// The due time is the asset's Delay in hours after now, with one second of slack for the
		// time spent scheduling.
		Assert.InRange((pending.Due - now).TotalSeconds, info.Delay * 3600 - 1, info.Delay * 3600);

		// A second scheduler still leaves exactly one pending reminder.
		new GameObject("Reminder").AddComponent<ScheduleAllFedNotification>();
		Engine.Run(Engine.FrameTime);
		Assert.Single(AndroidLocalNotificationCenter.Pending.Values);
	}
}
