// Stand-in for the phone's notification system (a device, not rebuilt): it keeps the pending
// notifications and logs each one sent or cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AndroidLocalNotificationCenter
{
	public class Notification
	{
		public DateTime Due;
		public string Title;
		public string Message;
	}

	public static readonly Dictionary<int, Notification> Pending = new Dictionary<int, Notification>();

	public static void SendNotification(int id, long delaySeconds, string title, string message, Color color)
	{
		Pending[id] = new Notification { Due = DateTime.Now.AddSeconds(delaySeconds), Title = title, Message = message };
		Debug.Log("Notification " + id + " sent: '" + message + "' in " + delaySeconds + " s");
	}

	public static void CancelNotification(int id)
	{
		Pending.Remove(id);
		Debug.Log("Notification " + id + " cancelled");
	}
}
