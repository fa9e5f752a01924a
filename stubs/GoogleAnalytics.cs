// Plain stand-in for the analytics plug-in: what would be sent is written to the console.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Debug.Log("Analytics screen: " + title);
	}

	public void LogEvent(string titleCat, string titleAction)
	{
		Debug.Log("Analytics event: " + titleCat + " / " + titleAction);
	}
}
