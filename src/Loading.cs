/*
 * State active during scene loads. It shows a pending interstitial as soon as AdMob reports it
 * ready, checking on entry and again every frame.
 */
using UnityEngine;

public class Loading : IGameState 
{
	public Loading()
	{
	}

	public void Initialize(int index)
	{
	}
	
	public void OnEnter()
	{
		if(Singleton<GameManager>.Instance.isInterstitialPending() && AdMobAndroid.isInterstitalReady())
		{
			AdMobAndroid.displayInterstital();
			Singleton<GameManager>.Instance.setInterstitialPending(false);
		}
	}
	
	public void OnExit()
	{
	}

	public void Update()
	{
		// Clearing the pending flag ends the wait loops, capped at three seconds, in GameManager's
		// loading coroutines.
		if(Singleton<GameManager>.Instance.isInterstitialPending() && AdMobAndroid.isInterstitalReady())
		{
			AdMobAndroid.displayInterstital();
			Singleton<GameManager>.Instance.setInterstitialPending(false);
		}
	}
}
