using UnityEngine;

/// <summary>
/// Schedules the all-fed reminder once, when this object starts in a scene.
/// </summary>
public class ScheduleAllFedNotification : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		NotificationController.Instance.ScheduleAllFedNotification ();
	
	}

	

}
