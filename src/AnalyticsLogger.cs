using UnityEngine;

public class AnalyticsLogger : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
	}
}
