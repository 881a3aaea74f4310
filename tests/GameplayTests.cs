/*
 * Checks the CookingGameplay state machine as the engine clock drives it. The tests cover when
 * play time accumulates, that every State assignment raises OnGameplayStateChanged, when the
 * tutorial hook fires, and how a finish is reported. CountingGameplay counts calls to the tutorial
 * hook and exposes the protected finish call.
 */
using System.Collections.Generic;
using Core.Gameplay;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	private class CountingGameplay : CookingGameplay
	{
		public int Tutorials;

		protected override void ProcessTutorial()
		{
			Tutorials++;
		}

		public void Finish(bool succeed)
		{
			InvokeGameplayFinished(succeed);
		}
	}

	[Fact]
	public void GameplayTimeGrowsOnlyInProgressAndEveryStateSetIsRaised()
	{
		var cooking = (CookingGameplay)GameplayBase.Instance;
		Assert.Same(cooking, cooking.Instance);
		// Given null, each of the three object checks returns false.
		Assert.False(cooking.CheckObject(null) || cooking.CheckObjectAndProcess(null) || cooking.FinishObject(null));
		var states = new List<GameplayState>();
		cooking.OnGameplayStateChanged += states.Add;

		Engine.Run(1f);
		Assert.Equal(0f, cooking.GameplayTime);
		cooking.State = GameplayState.InProgress;
		// Setting the same state twice still raises the event twice, as the expected list shows.
		cooking.State = GameplayState.InProgress;
		Engine.Run(1f);
		cooking.State = GameplayState.NotStarted;
		Engine.Run(1f);
		// Only the one second spent InProgress counts toward GameplayTime. The range allows for
		// the rounding in the summed frame times.
		Assert.InRange(cooking.GameplayTime, 0.99f, 1.01f);
		Assert.Equal(new[] { GameplayState.InProgress, GameplayState.InProgress, GameplayState.NotStarted }, states);
	}

	[Fact]
	public void TutorialRunsAtTheThresholdAndWaitsWhileLocked()
	{
		// An added component becomes GameplayBase.Instance at once.
		var gameplay = new GameObject("Gameplay").AddComponent<CountingGameplay>();
		Assert.Same(gameplay, GameplayBase.Instance);
		Engine.Run(Engine.FrameTime);
		// The tutorial fires at about nine seconds. After 8.9 s there is none, 0.2 s more gives
		// one, and a further 8.8 s gives no second one, so counting restarts after each firing.
		Engine.Run(8.9f);
		Assert.Equal(0, gameplay.Tutorials);
		Engine.Run(0.2f);
		Assert.Equal(1, gameplay.Tutorials);
		Engine.Run(8.8f);
		Assert.Equal(1, gameplay.Tutorials);

		// Time counted before the lock does not carry over. After unlocking, 8.8 s gives nothing,
		// and 0.4 s more passes the nine-second mark.
		gameplay.LockTutorialTimer();
		Engine.Run(20f);
		gameplay.UnlockTutorialTimer();
		Engine.Run(8.8f);
		Assert.Equal(1, gameplay.Tutorials);
		Engine.Run(0.4f);
		Assert.Equal(2, gameplay.Tutorials);
	}

	[Fact]
	public void FinishedGameplayReportsItsOutcome()
	{
		var gameplay = new GameObject("Gameplay").AddComponent<CountingGameplay>();
		var outcomes = new List<bool>();
		gameplay.OnGameplayFinished += outcomes.Add;
		// Each finish reaches the listener with its outcome, in call order, false as well as true.
		gameplay.Finish(false);
		gameplay.Finish(true);
		Assert.Equal(new[] { false, true }, outcomes);
	}
}
