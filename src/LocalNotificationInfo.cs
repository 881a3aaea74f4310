/*
 * Asset holding one notification's text and its delay in hours.
 */
using UnityEngine;

public class LocalNotificationInfo : ScriptableObject
{
	[Tooltip("Delay in Hours")]
	public int Delay;

	[Tooltip("Text of notification")]
	public string Text;

}
