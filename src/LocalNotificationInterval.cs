/// <summary>
/// Interval choices for a local notification; None is zero, the default value.
/// </summary>
public enum LocalNotificationInterval
{
	None = 0,
	Day,
	Week
}
