/*
 * Forwards every logging call to an AnalyticsTracker as one hit, typed event, screen or
 * transaction, whose fields are the call's arguments in order. The tracker is built in Start from
 * the serialized tracking id, and only then is IsInitialized set, so calls must wait for that
 * flag.
 */
using Analytics;
using UnityEngine;

/// <summary>
/// Hands every call to the analytics tracker, which it starts on Start.
/// </summary>
public class TrackerAnalyticsService : AnalyticsService
{
	/// <summary>
	/// Set from the scene, or by GameScene.Set in the example.
	/// </summary>
	[SerializeField]
	private string _trackingId;

	private AnalyticsTracker _tracker;

	void Start()
	{
		_tracker = new AnalyticsTracker(_trackingId);
		IsInitialized = true;
	}

	public override void LogEvent(string category, string action)
	{
		_tracker.Send("event", category, action);
	}

	public override void LogEvent(string category, string action, string label)
	{
		_tracker.Send("event", category, action, label);
	}

	public override void LogEvent(string category, string action, string label, long value)
	{
		_tracker.Send("event", category, action, label, value);
	}

	public override void LogScreen(string screenName)
	{
		_tracker.Send("screen", screenName);
	}

	public override void LogTransaction(string transactionId, string affiliation, string name, string SKU, string category, double price, int quantity, string currencyCode)
	{
		_tracker.Send("transaction", transactionId, affiliation, name, SKU, category, price, quantity, currencyCode);
	}
}
