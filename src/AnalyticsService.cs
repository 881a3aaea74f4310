using UnityEngine;

/// <summary>
/// One analytics back end behind AnalyticsManager, which skips it until it is initialized.
/// </summary>
public abstract class AnalyticsService : MonoBehaviour
{
	public bool IsInitialized { get; protected set; }

	public abstract void LogEvent(string category, string action);
	public abstract void LogEvent(string category, string action, string label);
	public abstract void LogEvent(string category, string action, string label, long value);
	public abstract void LogScreen(string screenName);
	public abstract void LogTransaction(string transactionId, string affiliation, string name, string SKU, string category, double price, int quantity, string currencyCode);
}
