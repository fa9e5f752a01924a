using UnityEngine;

/// <summary>
/// Starts the game headless: loads the first scene and runs frames until the main menu window is
/// open. What the game logs goes to the console.
/// </summary>
public static class Program
{
	static int Main()
	{
		FirstScene.Load();

		if(!Engine.RunUntil(() => GameObject.Find("WindowMainMenu(Clone)") != null))
		{
			Debug.LogError("The main menu did not open.");
			return 1;
		}

		Debug.Log("Main menu open. Play " + PlayerInfo.currentPlay + ", unlocked level " + PlayerInfo.currentUnlockedLevel + ".");
		return 0;
	}
}
