// Stand-in for the analytics back end (an outside SDK and its server): it writes each hit that it
// receives to the log instead of sending it.
using UnityEngine;

namespace Analytics
{
	public class AnalyticsTracker
	{
		public AnalyticsTracker(string trackingId)
		{
			Debug.Log("Analytics tracker started for " + trackingId);
		}

		public void Send(string hitType, params object[] fields)
		{
			Debug.Log("Analytics hit " + hitType + ": " + string.Join(" | ", fields));
		}
	}
}
