using UnityEngine;

/// <summary>
/// The engine's part at start: the first scene's GameManager object as the engine loads it.
/// The prefabs are blank GameObjects named like the windows and effects; an effect carries its
/// ParticleSystem.
/// </summary>
public static class FirstScene
{
	public static GameManager Load()
	{
		GameObject gameManagerObject = new GameObject("GameManager");
		gameManagerObject.AddComponent<DontDestroyOnLoad>();
		gameManagerObject.AddComponent<SoundManager>();
		gameManagerObject.AddComponent<GoogleAnalytics>();
		GameManager gameManager = gameManagerObject.AddComponent<GameManager>();

		gameManager.prefabs = new Prefabs();
		gameManager.prefabs.windowMainMenu = Engine.Prefab("WindowMainMenu");
		gameManager.prefabs.windowLevelSelection = Engine.Prefab("WindowLevelSelection");
		gameManager.prefabs.windowVictory = Engine.Prefab("WindowVictory");
		gameManager.prefabs.windowEndGame = Engine.Prefab("WindowEndGame");
		gameManager.prefabs.windowFailure = Engine.Prefab("WindowFailure");
		gameManager.prefabs.windowPreClose = Engine.Prefab("WindowPreClose");
		gameManager.prefabs.fxCrash = Engine.Prefab("FxCrash");
		gameManager.prefabs.fxCrash.AddComponent<ParticleSystem>();
		gameManager.prefabs.fxTrail = Engine.Prefab("FxTrail");
		gameManager.prefabs.fxTrail.AddComponent<ParticleSystem>();
		return gameManager;
	}
}
