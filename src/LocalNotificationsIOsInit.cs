using UnityEngine;

/// <summary>
/// Hook that forwards to NotificationController.IOSNotificationCheck.
/// </summary>
public class LocalNotificationsIOsInit : MonoBehaviour {

	
	public void Init()
	{
		NotificationController.Instance.IOSNotificationCheck ();
	}
}
