/*
 * Gameplay state: entering it sets time back to the normal rate and reports the current level
 * index to Google Analytics as a screen and as an event.
 */
using UnityEngine;

public class ActionPhase : IGameState 
{
	public ActionPhase()
	{
	}

	public void Initialize(int index)
	{
	}
	
	public void OnEnter()
	{
		Time.timeScale = 1;
		GoogleAnalytics.instance.LogScreen("Play level " + Singleton<GameManager>.Instance.currentLevelIndex);
		GoogleAnalytics.instance.LogEvent("Play level " + Singleton<GameManager>.Instance.currentLevelIndex, "Play level " + Singleton<GameManager>.Instance.currentLevelIndex);
	}
	
	public void OnExit()
	{
	}

	public void Update()
	{
	}
}
