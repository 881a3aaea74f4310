/*
 * Holds a notification's text, badge count, repeat setting and fire time.
 */
using UnityEngine;
using System;

public class LocalNotification
{
	public string title = string.Empty;
	public string message = string.Empty;
	public DateTime scheduleTime = DateTime.Now;
	public int badgeNum;
	public LocalNotificationInterval repeatInterval;

	public void Schedule(DateTime sd)
	{
		scheduleTime = sd;

	}

	/// <summary>
	/// Example: a delay of 3 sets the time to three hours after the call.
	/// </summary>
	public void ScheduleFromDelay (int delayInHours)
	{
		scheduleTime = DateTime.Now.AddHours (delayInHours);
	}

}
