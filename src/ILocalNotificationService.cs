/// <summary>
/// Platform side of local notifications.
/// </summary>
public interface ILocalNotificationService
{
	bool Init();
	void CancelAllNotifications();
	void ScheduleNotification(LocalNotification notification);
	void CancelNotification(LocalNotification notification);
}
