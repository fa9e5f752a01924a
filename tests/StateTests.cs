/*
 * Drives the game's state stack: pushing and popping pause, replacing the stack with SetState, and
 * the loading state's handling of a pending interstitial ad.
 */
using UnityEngine;
using Xunit;

public class StateTests : GameTest
{
	[Fact]
	public void StatesArePushedPoppedAndSet()
	{
		GameManager gameManager = StartGame();
		StateManager states = gameManager.stateManager;

		// Pushing pause sets time scale to 0; popping returns the state beneath it and restores 1.
		states.PushState(gameManager.gameStates.pause);
		Assert.Equal(0.0f, Time.timeScale);
		Assert.Same(gameManager.gameStates.pause, states.GetCurrentState());

		Assert.Same(gameManager.gameStates.initial, states.PopState());
		Assert.Equal(1.0f, Time.timeScale);

		states.PushState(gameManager.gameStates.pause);
		// SetState replaces the whole stack with one state, and entering the action phase logs a
		// play event for level 1.
		states.SetState(gameManager.gameStates.actionPhase);
		Assert.Equal(1.0f, Time.timeScale);
		Assert.Single(states.GetStateStack());
		Assert.Contains("Analytics event: Play level 1", Log);
	}

	[Fact]
	public void LoadingShowsAReadyInterstitialOnlyWhilePending()
	{
		GameManager gameManager = StartGame();
		AdMobAndroid.requestInterstital("unit");

		gameManager.stateManager.PushState(gameManager.gameStates.loading);
		Assert.True(AdMobAndroid.isInterstitalReady());

		// The ready ad stayed unshown until the pending flag was set; one frame later it is shown
		// and the flag cleared.
		gameManager.setInterstitialPending(true);
		Engine.Frame();
		Assert.False(AdMobAndroid.isInterstitalReady());
		Assert.False(gameManager.isInterstitialPending());
	}
}
