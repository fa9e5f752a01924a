/*
 * Checks level loading and the goal. A level load passes through the loading state, resets
 * accelerating and the gear, and loads the level scene and its map part additively. It ends in the
 * action phase, and the log lines name the scenes loaded. Entering the goal with a VEHICLE-tagged
 * vehicle wins the level; other tags are ignored.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Levels 8 and 14 share the DrivingPractice map part.
	/// </summary>
	[Theory]
	[InlineData(7, "Parking_mapContain")]
	[InlineData(8, "DrivingPractice_mapContain")]
	[InlineData(14, "DrivingPractice_mapContain")]
	[InlineData(15, "City_mapContain")]
	public void LoadingALevelLoadsItsMapPart(int levelIndex, string mapContain)
	{
		GameManager gameManager = StartGame();
		// Set before loading so the test can see LoadLevel reset them.
		gameManager.accelerating = true;
		gameManager.currentGear = 1;

		gameManager.LoadLevel(levelIndex);
		Assert.Same(gameManager.gameStates.loading, gameManager.stateManager.GetCurrentState());
		Assert.True(Engine.RunUntil(() => gameManager.stateManager.GetCurrentState() == gameManager.gameStates.actionPhase));

		Assert.False(gameManager.accelerating);
		Assert.Equal(0, gameManager.currentGear);
		// The level scene name is zero-padded to three digits: level 7 gives Level007.
		Assert.Contains("Loading level Level" + levelIndex.ToString("000") + " additively", Log);
		Assert.Contains("Loading level " + mapContain + " additively", Log);
		Assert.Contains("Loading times / Level " + levelIndex, Log);
		Assert.Contains("Play level " + levelIndex, Log);
	}

	/// <summary>
	/// A bare vehicle with a Rigidbody and a Collider, enough for the goal's OnTriggerEnter; its
	/// tag decides whether it counts.
	/// </summary>
	static GameObject Vehicle(string tag)
	{
		GameObject vehicle = new GameObject("Tractor");
		vehicle.tag = tag;
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<Collider>();
		return vehicle;
	}

	[Fact]
	public void ReachingTheGoalWinsTheLevel()
	{
		GameManager gameManager = StartLevel(3);
		gameManager.accelerating = true;
		// A loop is started so the test can see the win stop it.
		SoundManager.Instance.PlayLoopedSound("sfx_reverse", 1.0f);
		GameObject vehicle = Vehicle("VEHICLE");

		GameObject goal = new GameObject("Goal");
		goal.AddComponent<GoalArea>();
		goal.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());

		Assert.False(gameManager.accelerating);
		Assert.Equal(RigidbodyConstraints.FreezeAll, vehicle.rigidbody.constraints);
		// Winning level 3 saves 4 as the unlocked level.
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentUnlockedLevel", 0));
		Assert.Same(gameManager.gameStates.victory, gameManager.stateManager.GetCurrentState());
		Assert.Equal(0.0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("WindowVictory(Clone)").GetComponent<AudioSource>());
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.True(gameManager.isInterstitialPending());
	}

	[Fact]
	public void GoalRules()
	{
		// On level 20 the goal opens the end-game window and no victory window.
		GameManager gameManager = StartLevel(20);

		GameObject goal = new GameObject("Goal");
		goal.AddComponent<GoalArea>();
		// An untagged vehicle changes nothing: same level, still in the action phase.
		goal.SendMessage("OnTriggerEnter", Vehicle("Untagged").GetComponent<Collider>());
		Assert.Equal(20, gameManager.currentLevelIndex);
		Assert.Same(gameManager.gameStates.actionPhase, gameManager.stateManager.GetCurrentState());

		goal.SendMessage("OnTriggerEnter", Vehicle("VEHICLE").GetComponent<Collider>());
		Assert.NotNull(GameObject.Find("WindowEndGame(Clone)"));
		Assert.Null(GameObject.Find("WindowVictory(Clone)"));
	}
}
