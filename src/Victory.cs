/*
 * Win state: it logs analytics, stops scaled time, shows the victory window (or the end-game
 * window after the last level) and plays cheering from that window.
 */
using UnityEngine;

public class Victory : IGameState 
{
	public Victory()
	{
	}

	public void Initialize(int index)
	{

	}
	
	public void OnEnter()
	{
		// This screen name uses the index minus one, while the event below uses the index itself.
		GoogleAnalytics.instance.LogScreen("Victory level " + (Singleton<GameManager>.Instance.currentLevelIndex - 1));

		if(Singleton<GameManager>.Instance.currentLevelIndex > 0)
		{
			GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
			GoogleAnalytics.instance.LogEvent("Victory on level " + Singleton<GameManager>.Instance.currentLevelIndex, "Victory on level " + Singleton<GameManager>.Instance.currentLevelIndex);
		}

		Time.timeScale = 0;

		GameObject obj;

		// Levels below Constants.LEVEL_COUNT get the victory window. Reaching the count shows the
		// end-game window.
		if(Singleton<GameManager>.Instance.currentLevelIndex < Constants.LEVEL_COUNT)
		{
			obj = Object.Instantiate(Singleton<GameManager>.Instance.prefabs.windowVictory) as GameObject;
		}
		else
		{
			obj = Object.Instantiate(Singleton<GameManager>.Instance.prefabs.windowEndGame) as GameObject;
		}

		SoundManager.Instance.StopLoopedSound();
		// Passing the window object plays the sound from a temporary AudioSource on it, at double
		// volume because the name lacks "GUI".
		SoundManager.Instance.PlaySound("sfx_cheering", obj);

		// Requested here so the next Loading state can display it.
		if(!Singleton<GameManager>.Instance.isInterstitialPending())
		{
			AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			Singleton<GameManager>.Instance.setInterstitialPending(true);
		}
	}
	
	public void OnExit()
	{	
		Time.timeScale = 1;	
	}

	public void Update()
	{
	}
}
