/*
 * Checks how AnalyticsManager hands events, screens, popups and transactions to its services by
 * reading the console lines that begin with "Analytics hit". It also checks what happens to an
 * event sent before a service has run a frame, and when the scene has no manager at all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnalyticsTests : GameTest
{
	[Fact]
	public void EventStringReachesTheBackEndWithItsNonEmptyFields()
	{
		var analytics = AnalyticsManager.Instance;
		analytics.LogEvent("Level:Complete:5:120");
		analytics.LogEvent("Level:Start:Easy");
		analytics.LogEvent("Level:Start");
		analytics.LogEvent("a:x::5");
		analytics.LogEvent("a::x:5");
		analytics.LogEvent("Level");
		// Colon-separated fields are joined with " | ". Fields stop at the first empty one, so
		// "a:x::5" logs "a | x". A lone name, or an empty second field as in "a::x:5", logs
		// nothing.
		Assert.Equal(new[]
		{
			"Analytics hit event: Level | Complete | 5 | 120",
			"Analytics hit event: Level | Start | Easy",
			"Analytics hit event: Level | Start",
			"Analytics hit event: a | x"
		}, Lines("Analytics hit"));
		// A fourth field that is not a number throws FormatException instead of being logged.
		Assert.Throws<FormatException>(() => analytics.LogEvent("Level:Complete:5:many"));
	}

	[Fact]
	public void ScreensPopupsAndTransactionsReachTheBackEnd()
	{
		var analytics = AnalyticsManager.Instance;
		analytics.LogScreen("MainMenu");
		// OpenPopup logs the popup as a screen, and ClosePopup logs the screen that was current
		// before it, here MainMenu again.
		analytics.OpenPopup("Vote");
		analytics.ClosePopup();
		analytics.LogTransaction("T-1", "Store", "Full version", "FullVersion", "Upgrade", 2.5, 1, "USD");
		Assert.Equal(new[]
		{
			"Analytics hit screen: MainMenu",
			"Analytics hit screen: Vote",
			"Analytics hit screen: MainMenu",
			"Analytics hit transaction: T-1 | Store | Full version | FullVersion | Upgrade | 2.5 | 1 | USD"
		}, Lines("Analytics hit"));
	}

	[Fact]
	public void EventBeforeTheServiceStartedIsDropped()
	{
		var host = new GameObject("Analytics");
		var service = host.AddComponent<TrackerAnalyticsService>();
		var analytics = host.AddComponent<AnalyticsManager>();
		// GameScene.Set writes the private _services field directly, so this manager sends only to
		// the tracker built here.
		GameScene.Set(analytics, "_services", new List<AnalyticsService> { service });
		// No frame has run yet, so the service has not started and this event is lost. It is not
		// replayed later, because only the event sent after the frame appears.
		analytics.LogEvent("Level:Start");
		Assert.Empty(Lines("Analytics hit"));
		Engine.Run(Engine.FrameTime);
		analytics.LogEvent("Level:Start");
		Assert.Single(Lines("Analytics hit"));
	}

	[Fact]
	public void InstanceWithNoManagerInTheSceneCreatesOne()
	{
		// After Engine.Reset the scene has no manager, so Instance builds one named
		// "#AnalyticsManager", and this event reaches no back end.
		Engine.Reset();
		AnalyticsManager.Instance.LogEvent("Level:Start");
		Assert.Equal("#AnalyticsManager", AnalyticsManager.Instance.name);
		Assert.Empty(Lines("Analytics hit"));
	}
}
