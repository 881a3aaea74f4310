/*
 * Keeps one instance of this component across scene loads, while its notification methods only
 * write to the log.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class LocalNotificationService : MonoBehaviour
{
    static LocalNotificationService _instance = null;
    ILocalNotificationService _serviceImpl;

    static List<LocalNotification> _notifications = new List<LocalNotification>();


    void Awake()
    {
        // A later duplicate destroys only this component, not its GameObject, and returns before
        // it can replace the stored instance.
        if (_instance != null && _instance != this)
        {
            Destroy(this);
            return;
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
    }

  
	
	public void CancelAllNotifications()
	{
		Debug.Log("CancelAllNotifications UNITY");
		
		
	}

	public void ScheduleNotification(LocalNotification notification)
	{
		Debug.Log(notification + "ScheduleNotification UNITY");
	}

	public void CancelNotifications()
	{
		Debug.Log("CancelNotifications UNITY");
	}
}
