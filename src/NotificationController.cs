/*
 * Owns the notification service and a notification counter kept in PlayerPrefs, and schedules the
 * single all-fed reminder. Awake sets the static Instance, writes default PlayerPrefs values on
 * first run, and creates the service. It records Init's result, and ScheduleAllFedNotification
 * needs both that result and the service.
 */
using UnityEngine;

public class NotificationController : MonoBehaviour
{
	public static NotificationController Instance;
	private ILocalNotificationService _serviceImpl;
	private bool _pushesConfirmed;

	[Tooltip("hours")]
	public LocalNotificationInfo AllFedNotificationInfo;

	private LocalNotification _allFedNotification = new LocalNotification();

	 public int NotificationCounter;

	void Awake()
	{
		Instance = this;

		if (!PlayerPrefs.HasKey ("localPushAccess"))
		{
			PlayerPrefs.SetInt ("localPushAccess", 0);
			PlayerPrefs.Save ();
		}


		if (!PlayerPrefs.HasKey ("notifCounter"))
		{

			// On first run this stores 5 through ChangeNotifCounter, which also saves it.
			ChangeNotifCounter(5);

		}
		else
		{
			NotificationCounter = PlayerPrefs.GetInt ("notifCounter");
		}

		_serviceImpl = new AndroidLocalNotificationServiceImpl();



		_pushesConfirmed = _serviceImpl.Init ();



	}



	public void IOSNotificationCheck()
	{


	}
	
	public void ScheduleAllFedNotification()
	{
		_allFedNotification.ScheduleFromDelay (AllFedNotificationInfo.Delay);
		_allFedNotification.message = AllFedNotificationInfo.Text;
		
		// Cancelling first leaves only this reminder pending from the service, and the title is
		// never set here, so it stays empty.
		if (_serviceImpl != null && _pushesConfirmed)
		{
			_serviceImpl.CancelAllNotifications();

			_serviceImpl.ScheduleNotification(_allFedNotification);


			Debug.Log("Notification added '" + _allFedNotification.message + "' delay = " + _allFedNotification.scheduleTime);
		}
		
	}
	
	
	public void OpenNotificationPopup ()
	{


	}
	
	
	public void ChangeNotifCounter (int count = 0)
	{
		// Zero, the default, decrements and any other value replaces the counter. From 5,
		// ChangeNotifCounter() gives 4 and ChangeNotifCounter(3) gives 3.
		if ( count == 0)
		{
			NotificationCounter--;
			
			
		}
		else
		{
			NotificationCounter = count;
		}
		
		PlayerPrefs.SetInt ("notifCounter", NotificationCounter);
		PlayerPrefs.Save ();

	}


}
