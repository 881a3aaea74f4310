/*
 * Schedules and cancels notifications through AndroidLocalNotificationCenter. It maps each
 * LocalNotification object to the numeric id it was sent with, so the same object can be cancelled
 * later.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class AndroidLocalNotificationServiceImpl : ILocalNotificationService
{
	int _counter;
	Dictionary<LocalNotification, int> _items = new Dictionary<LocalNotification, int>();
	
	public bool Init()
	{

		_counter = 0;
		
		
		return true;
	}

	public void CancelAllNotifications()
	{
		foreach (var i in _items.Values) {
			AndroidLocalNotificationCenter.CancelNotification(i);

		}
		
		_items.Clear();
		// After a reset, ids start again at 1.
		_counter = 0;
		
	}

	public void ScheduleNotification(LocalNotification notification)
	{
		_counter++;
		int id = _counter;
		
		// The delay is the whole number of seconds from now, truncated, so a time already past
		// gives a negative delay.
		AndroidLocalNotificationCenter.SendNotification(id, (long)(notification.scheduleTime - DateTime.Now).TotalSeconds, notification.title, notification.message, Color.white);

		
		// Add throws if the same notification object is already mapped, and by then it has already
		// been sent.
		_items.Add(notification, id);
		
	}

	public void CancelNotification(LocalNotification notification)
	{
		int id = 0;
		
		if (_items.TryGetValue(notification, out id)) {
			AndroidLocalNotificationCenter.CancelNotification(id);
			
			_items.Remove(notification);
		}


	}

}
