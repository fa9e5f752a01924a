/*
 * Checks start-up and shared services: loading the first scene into the main menu, settings and
 * progress restored from PlayerPrefs via PlayerInfo, banners fetched asynchronously, scene-load
 * logging, objects kept across level loads, the Singleton lookup and a string helper. Most tests
 * call StartGame and then poll with Engine.RunUntil, and assertions on Log read messages written
 * while the game runs.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartingTheGameLoadsTheMainMenu()
	{
		GameManager gameManager = FirstScene.Load();
		Engine.Frame();
		// The LOADING object is created after the first frame, and start-up must destroy it before
		// the main menu window appears.
		new GameObject("Loading").tag = "LOADING";

		Assert.True(Engine.RunUntil(() => GameObject.Find("WindowMainMenu(Clone)") != null));

		Assert.Null(GameObject.FindGameObjectWithTag("LOADING"));
		Assert.Same(gameManager.gameStates.initial, gameManager.stateManager.GetCurrentState());
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentPlay", 0));
		Assert.Equal(1.0f, gameManager.soundVolume);
		Assert.Contains("Ads: interstitial displayed", Log);
		Assert.Contains("Started game.", Log);
	}

	[Fact]
	public void SavedSettingsAtStart()
	{
		// The stored CurrentPlay of 4 does not reach PlayerInfo.currentPlay, which reads 1, while
		// SoundOn 0 sets both volumes to zero.
		PlayerPrefs.SetInt("CurrentPlay", 4);
		PlayerPrefs.SetInt("SoundOn", 0);

		GameManager gameManager = StartGame();

		Assert.Equal(1, PlayerInfo.currentPlay);
		Assert.Equal(0.0f, gameManager.soundVolume);
		Assert.Equal(0.0f, NGUITools.soundVolume);
	}

	[Fact]
	public void BannersComeFromTheAdServer()
	{
		GameManager gameManager = StartGame();
		// Banners arrive asynchronously; the wait ends once banner slot 4 and pre-close slot 3
		// both hold textures.
		Assert.True(Engine.RunUntil(() => gameManager.GetBannerTexture(4) != null && gameManager.GetPreBannerTexture(3) != null));

		for(int i = 1; i <= 4; i++)
		{
			// Each banner click URL ends with its slot number and one letter from a to d.
			Assert.Matches("^http://ias.evlerel.com/click/banner" + i + "[abcd]$", gameManager.GetAdURL(i));
			Assert.Equal(0x89, gameManager.GetBannerTexture(i).bytes[0]);
		}
		for(int i = 1; i <= 3; i++)
		{
			Assert.Equal("http://ias.evlerel.com/click/preclose" + i, gameManager.GetPreAdURL(i));
			Assert.NotNull(gameManager.GetPreBannerTexture(i));
		}
		// Slot 0 gives an empty URL from both getters.
		Assert.Equal("", gameManager.GetAdURL(0) + gameManager.GetPreAdURL(0));

		Texture fetched = gameManager.GetBannerTexture(4);
		// resetBannerData starts a new fetch, detected by slot 4 holding a different texture
		// object.
		gameManager.resetBannerData();
		Assert.True(Engine.RunUntil(() => gameManager.GetBannerTexture(4) != fetched));
	}

	[Fact]
	public void ProgressLastsAcrossStarts()
	{
		PlayerInfo.currentUnlockedLevel = 6;
		PlayerInfo.currentPlay = 3;
		PlayerInfo.soundOn = false;
		PlayerInfo.rateMeShown = true;
		PlayerInfo.SaveValues();
		PlayerInfo.currentUnlockedLevel = 1;
		PlayerInfo.soundOn = true;
		PlayerInfo.rateMeShown = false;

		GameManager gameManager = StartGame();

		Assert.Equal(6, gameManager.currentLevelIndex);
		// Saved progress comes back on start, and currentPlay is one higher than the saved 3.
		Assert.Equal(4, PlayerInfo.currentPlay);
		Assert.False(PlayerInfo.soundOn);
		Assert.True(PlayerInfo.rateMeShown);
	}

	[Fact]
	public void AnalyticsLoggerLogsTheLoadedScene()
	{
		StartGame();
		// The logger is added after the level load and reports the loaded level's name on the next
		// frame.
		Application.LoadLevel("Level003");
		new GameObject("Analytics").AddComponent<AnalyticsLogger>();

		Engine.Frame();

		Assert.Contains("Analytics screen: Level003", Log);
	}

	[Fact]
	public void KeptObjectsOutliveALevelLoad()
	{
		GameObject kept = new GameObject("Kept");
		kept.AddComponent<DontDestroyOnLoad>();
		GameObject dropped = new GameObject("Dropped");

		Application.LoadLevel("Level001");

		// A destroyed Unity object converts to false, so kept survives the load and dropped does
		// not.
		Assert.True(kept);
		Assert.False(dropped);
	}

	[Fact]
	public void SingletonFindsTheOneInstance()
	{
		// With no GameManager present, Instance is null and the lookup logs a message.
		Assert.Null(Singleton<GameManager>.Instance);
		Assert.Contains("An instance of GameManager is needed", Log);

		GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();

		Assert.Same(gameManager, Singleton<GameManager>.Instance);
	}

	[Fact]
	public void TrimCharactersCutsAtTheFirstOfAny()
	{
		// Everything from the first '#' or '?' is cut, and a string with no match comes back
		// unchanged.
		Assert.Equal("http://a/b.png", Util.TrimCharacters("http://a/b.png?v=1#top", "#?"));
		Assert.Equal("abc", Util.TrimCharacters("abc", "?"));
	}
}
