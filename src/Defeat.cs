/*
 * Failure state: it stops scaled time, shows the failure window, counts the defeat and may request
 * an interstitial ad. OnExit sets the time rate back to 1.
 */
using UnityEngine;

public class Defeat : IGameState 
{
	public Defeat()
	{
	}
	
	public void Initialize(int index)
	{
	}
	
	public void OnEnter()
	{
		Time.timeScale = 0;
		Object.Instantiate(Singleton<GameManager>.Instance.prefabs.windowFailure);

		Singleton<GameManager>.Instance.IncDefeatCount();

		// Level index 0 is not reported to analytics.
		if(Singleton<GameManager>.Instance.currentLevelIndex > 0)
		{
			GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
			GoogleAnalytics.instance.LogEvent("Defeat on level " + Singleton<GameManager>.Instance.currentLevelIndex, "Defeat on level " + Singleton<GameManager>.Instance.currentLevelIndex);
		}

		// With the default defeatInterstitialAmount of 3, and IncDefeatCount already run, defeats
		// 3, 6 and 9 request an ad, unless one is already pending.
		if(Singleton<GameManager>.Instance.ShowDefeatInterstitial() && !Singleton<GameManager>.Instance.isInterstitialPending())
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
