/*
 * Persistent controller that starts the game, drives the state machine and loads scenes. Start
 * loads PlayerInfo, builds the six states, enters Initial, requests a first interstitial, starts
 * both banner downloads and runs the initial load into the main menu. Each load coroutine pushes
 * the Loading state and switches to the Loading scene. It then waits up to three seconds for
 * Loading to show a pending interstitial, adds the target scenes additively, removes the object
 * tagged LOADING and moves to the next state. Update passes each frame to the current state, and
 * Loading uses those calls to poll for the ad.
 */
using UnityEngine;
using System.Collections;

public class GameManager : Singleton<GameManager> 
{
	private const float MIN_LOADING_TIME = 0.1f;

	public float soundVolume = 1.0f;

	public Prefabs prefabs;

	public int currentLevelIndex;
	public int currentVehicleIndex;
	
	private int currentCameraIndex;
	private int currentColorIndex;
	
	/// <summary>
	/// Driving input state, reset to neutral at the start of every level load.
	/// </summary>
	public int currentGear;
	public float acumWheelRotation;
	public bool accelerating;
	public bool breaking;
	/// <summary>
	/// Level timer read and written through GetCurrentTime and SetCurrentTime, and set to zero on
	/// each level load.
	/// </summary>
	private float currentTime;

	/// <summary>
	/// Pre-close slots 0 to 3, filled by FetchPreCloseBannerData from the last digit of each slot
	/// id. Textures are downloaded only for slots 1 to 3.
	/// </summary>
	private string[] preBannerURL = new string[]{string.Empty, string.Empty, string.Empty, string.Empty};
	private string[] preBannerImageURL = new string[]{string.Empty, string.Empty, string.Empty, string.Empty};
	private Texture[] preBannerTextures = new Texture[4];

	/// <summary>
	/// Banner slots 0 to 4, filled by FetchBannerData. Textures are downloaded only for slots 1 to
	/// 4.
	/// </summary>
	private string[] bannerURL = new string[]{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
	private string[] bannerImageURL = new string[]{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
	private Texture[] bannerTextures = new Texture[5];
	
	public StateManager stateManager;
	public GameStates gameStates;

	private const string preCloseUrl = "http://ias.evlerel.com/ad/2.json";
	private const string adCode = "-abcdef";
	private const string url = "http://ias.evlerel.com/ad/1.json";
	
	/// <summary>
	/// Set when the Escape key opens the pre-close window. Update will not open another one until
	/// setPreClose(false) is called.
	/// </summary>
	private bool preCloseStatus = false;
	/// <summary>
	/// True from an interstitial request until Loading displays the ad. The load coroutines wait on
	/// this flag.
	/// </summary>
	private bool interstitialPending = false;
	public bool allowLevelSelectSkip = true;
	
	/// <summary>
	/// Defeats counted this session. Every defeatInterstitialAmount-th defeat requests an ad.
	/// </summary>
	public int defeatCrashAmount = 0;
	public int defeatInterstitialAmount = 3;
	
	private const string gameName = "";
	
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		PlayerInfo.Init();

		// The play counter counts from 1 up to Constants.PLAY_COUNT and then wraps back to 1.
		PlayerInfo.currentPlay ++;
		if(PlayerInfo.currentPlay > Constants.PLAY_COUNT)
		{
			PlayerInfo.currentPlay = 1;
		}

		PlayerInfo.SaveValues();


		// The saved sound setting becomes full or zero volume for both NGUI and SoundManager.
		if(PlayerInfo.soundOn)
		{
			NGUITools.soundVolume = 1.0f;
			soundVolume = 1.0f;
		}
		else
		{
			NGUITools.soundVolume = 0.0f;
			soundVolume = 0.0f;
		}
		
		// The level index starts at the highest unlocked level.
		currentLevelIndex = PlayerInfo.currentUnlockedLevel;
		
		stateManager = new StateManager();

		gameStates.initial = new Initial();
		gameStates.actionPhase = new ActionPhase();
		gameStates.pause = new Pause();
		gameStates.victory = new Victory();
		gameStates.defeat = new Defeat();
		gameStates.loading = new Loading();

		// Update calls the current state every frame, so a state has to be set here.
		stateManager.SetState(gameStates.initial);

		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");

		// Requested at startup so the first loading screen can show it.
		if(!isInterstitialPending())
		{
			AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			setInterstitialPending(true);
		}

		StartCoroutine(FetchBannerData());
		StartCoroutine(FetchPreCloseBannerData());

		StartCoroutine(InitialLoading());

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogEvent("Started game.", "Started game from game manager.");
		}
	}

	void Update() 
	{
		// Loading relies on this call each frame to show an interstitial once it is ready.
		stateManager.GetCurrentState().Update();

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Opens the pre-close window only once, stopping scaled time and hiding the AdMob
			// banner.
			if(!isPreCloseOpen())
			{
				Instantiate(Singleton<GameManager>.Instance.prefabs.windowPreClose);

				setPreClose(true);

				Time.timeScale = 0.0f;
				AdMobAndroid.hideBanner(true);
			}
		}
	}
	
	IEnumerator InitialLoading()
	{
		// Pushing Loading before the scene switch lets it show an ad that is already ready as soon
		// as it is entered.
		stateManager.PushState(gameStates.loading);

		Application.LoadLevel("Loading");
		
		// Waits one frame so the Loading scene is in place before the ad wait starts.
		yield return null;

		float loadingTime = 0.0f;

		if(interstitialPending)
		{
			// Waits at most 3 seconds of scaled time. The loop ends early once Loading clears
			// interstitialPending.
			while(loadingTime < 3.0f && interstitialPending)
			{
				loadingTime += Time.deltaTime;
				yield return null;
			}
		}

		AsyncOperation asyncOperation = Application.LoadLevelAdditiveAsync("MainMenu");
		
		while(!asyncOperation.isDone)
		{
			loadingTime += Time.deltaTime;
			yield return null;
		}
		// Here the ad label always says YES: FAIL if the ad was still pending after the wait, PASS
		// otherwise.
		GoogleAnalytics.instance.LogEvent("Loading times", "Initial - " + loadingTime + " seconds [AD POP: " + (interstitialPending ? "YES [FAIL]" : "YES [PASS]") + "]");

		// The Loading scene's object is tagged LOADING. Removing it leaves only the menu that was
		// loaded additively.
		GameObject obj = GameObject.FindGameObjectWithTag("LOADING");
		DestroyImmediate(obj);

		Instantiate(prefabs.windowMainMenu);

		// Popping Loading goes back to Initial, which sits beneath it on the stack.
		stateManager.PopState();
	}

	public void LoadLevel(int levelIndex)
	{
		// allowLevelSelectSkip is cleared whenever a level is loaded.
		allowLevelSelectSkip = false;
		GoogleAnalytics.instance.LogEvent("Load Level" + levelIndex, "Loading level... " + levelIndex);
		Singleton<GameManager>.Instance.currentLevelIndex = levelIndex;

		StartCoroutine(LoadLevelRoutine());
	}

	IEnumerator LoadLevelRoutine()
	{
		// Vehicle input and the timer start from zero for every level.
		currentGear = 0;
		accelerating = false;
		breaking = false;
		acumWheelRotation = 0.0f;
		currentTime = 0.0f;

		stateManager.PushState(gameStates.loading);

		Application.LoadLevel("Loading");
		
		yield return null;

		float loadingTime = 0.0f;
		bool adPopExpected = false;

		if(interstitialPending)
		{
			adPopExpected = true;
			while(loadingTime < 3.0f && interstitialPending)
			{
				loadingTime += Time.deltaTime;
				yield return null;
			}
		}

		// Level scene names carry a three-digit index, for example index 5 loads "Level005".
		AsyncOperation asyncOperation = Application.LoadLevelAdditiveAsync("Level" + Singleton<GameManager>.Instance.currentLevelIndex.ToString("000"));

		while(!asyncOperation.isDone)
		{
			loadingTime += Time.deltaTime;
			yield return null;
		}

		// Indices up to 7 use the parking map, 8 to 14 the driving practice map and 15 and up the
		// city map. For example, level 9 loads DrivingPractice_mapContain.
		string mapContain = "Parking_mapContain";

		if(Singleton<GameManager>.Instance.currentLevelIndex > 14)
		{
			mapContain = "City_mapContain";
		}
		else if(Singleton<GameManager>.Instance.currentLevelIndex > 7)
		{
			mapContain = "DrivingPractice_mapContain";
		}

		asyncOperation = Application.LoadLevelAdditiveAsync(mapContain);

		while(!asyncOperation.isDone)
		{
			loadingTime += Time.deltaTime;
			yield return null;
		}

		// The label is NO when no ad was pending at the start. Otherwise it is FAIL if the ad was
		// still pending after the wait and PASS if it was shown.
		GoogleAnalytics.instance.LogEvent("Loading times", "Level " + Singleton<GameManager>.Instance.currentLevelIndex + " - " + loadingTime + " seconds [AD POP: " + (adPopExpected ? (interstitialPending ? "YES [FAIL]": "YES [PASS]") : "NO") + "]");
		GameObject obj = GameObject.FindGameObjectWithTag("LOADING");
		DestroyImmediate(obj);
		
		// ActionPhase is pushed on top of Loading, which stays on the stack beneath it.
		stateManager.PushState(gameStates.actionPhase);
	}
	
	public void BackToMenu()
	{
		GoogleAnalytics.instance.LogEvent("Back to menu.", "Back to menu");
		StartCoroutine(BackToMenuRoutine());
	}

	IEnumerator BackToMenuRoutine()
	{
		stateManager.PushState(gameStates.loading);

		Application.LoadLevel("Loading");
		
		yield return null;
		
		float loadingTime = 0.0f;
		bool adPopExpected = false;

		if(interstitialPending)
		{
			adPopExpected = true;
			while(loadingTime < 3.0f && interstitialPending)
			{
				loadingTime += Time.deltaTime;
				yield return null;
			}
		}

		AsyncOperation asyncOperation = Application.LoadLevelAdditiveAsync("MainMenu");
		
		while(!asyncOperation.isDone)
		{
			loadingTime += Time.deltaTime;
			yield return null;
		}

		GoogleAnalytics.instance.LogEvent("Loading times", "BackToMenu - " + loadingTime + " seconds [AD POP: " + (adPopExpected ? (interstitialPending ? "YES [FAIL]": "YES [PASS]") : "NO") + "]");
		GameObject obj = GameObject.FindGameObjectWithTag("LOADING");
		DestroyImmediate(obj);

		// SetState empties the whole stack, including Loading and any level states, before it
		// enters Initial.
		stateManager.SetState(gameStates.initial);	

		Instantiate(prefabs.windowLevelSelection);
	}

	public void IncrementLevel()
	{
		currentLevelIndex ++;
		
		// Unlocks and saves only when the new index goes past the stored highest level, so
		// replaying an earlier level saves nothing.
		if(currentLevelIndex > PlayerInfo.currentUnlockedLevel)
		{
			PlayerInfo.currentUnlockedLevel = currentLevelIndex;
			PlayerInfo.SaveValues();
		}
	}
	
	public bool isPreCloseOpen()
	{
		return preCloseStatus;
	}

	public void setPreClose(bool state)
	{
		preCloseStatus = state;
	}

	public bool isInterstitialPending()
	{
		return interstitialPending;
	}

	public void setInterstitialPending(bool state)
	{
		interstitialPending = state;
	}

	IEnumerator FetchPreCloseBannerData()
	{
		WWW wwwJSON = new WWW(preCloseUrl);
		
		yield return wwwJSON;
		
		// On a network error the arrays keep their earlier contents.
		if(!string.IsNullOrEmpty(wwwJSON.error))
		{
			wwwJSON.Dispose();
			yield break;
		}
		
		SimpleJSON.JSONNode rootNode = SimpleJSON.JSON.Parse(wwwJSON.text);
		
		foreach(SimpleJSON.JSONNode node in rootNode["slots"].AsArray)
		{
			string slotid = node["slotid"];
			int bannerID;
			// The last character of slotid has to be a digit from 0 to 3, and that digit picks the
			// slot. Other entries are skipped.
			if(string.IsNullOrEmpty(slotid) || !int.TryParse(new string(slotid[slotid.Length-1], 1), out bannerID) || bannerID < 0 || bannerID >= preBannerURL.Length)
			{
				continue;
			}
			preBannerURL[bannerID] = node["adurl"];
			preBannerImageURL[bannerID] = node["imgurl"];
			// Cuts the image URL at its first "?".
			preBannerImageURL[bannerID] = Util.TrimCharacters(preBannerImageURL[bannerID], "?");
		}

		wwwJSON.Dispose();

		// Images are fetched one after another for slots 1 to 3, so slot 0 never gets a texture.
		for(int i = 1; i <= 3; i++)
		{
			WWW wwwImage = new WWW(preBannerImageURL[i]);
			
			yield return wwwImage;

			preBannerTextures[i] = wwwImage.texture;
			wwwImage.Dispose();
		}
	}

	/// <summary>
	/// Downloads the banner data again. A new random slot code may pick different banners.
	/// </summary>
	public void resetBannerData()
	{
		StartCoroutine(FetchBannerData());
	}

	IEnumerator FetchBannerData()
	{
		WWW wwwJSON = new WWW(url);
		
		yield return wwwJSON;
		
		if(!string.IsNullOrEmpty(wwwJSON.error))
		{
			wwwJSON.Dispose();
			yield break;
		}
		
		SimpleJSON.JSONNode rootNode = SimpleJSON.JSON.Parse(wwwJSON.text);

		// Random.Range with integers leaves out the upper bound, so this picks an index from 1 to
		// 4 into adCode.
		int randomVal = Random.Range(1, 5);
		
		foreach(SimpleJSON.JSONNode node in rootNode["slots"].AsArray)
		{
			string slotid = node["slotid"];

			if(string.IsNullOrEmpty(slotid) || slotid.Length < 2)
			{
				continue;
			}

			// Keeps only slots whose last character matches the chosen adCode character. The
			// character before it, a digit from 0 to 4, picks the slot.
			if(slotid[slotid.Length-1] == adCode[randomVal])
			{
				int bannerID;
				if(!int.TryParse(new string(slotid[slotid.Length-2], 1), out bannerID) || bannerID < 0 || bannerID >= bannerURL.Length)
				{
					continue;
				}
				bannerURL[bannerID] = node["adurl"];
				bannerImageURL[bannerID] = node["imgurl"];
				bannerImageURL[bannerID] = Util.TrimCharacters(bannerImageURL[bannerID], "?");
			}
		}
		
		wwwJSON.Dispose();

		// Only slots 1 to 4 get a texture. Slot 0 never does.
		for(int i = 1; i < 5; i++)
		{
			WWW wwwImage = new WWW(bannerImageURL[i]);
		
			yield return wwwImage;

			bannerTextures[i] = wwwImage.texture;
			wwwImage.Dispose();
		}
	}

	/// <summary>
	/// The index has to be 0 to 3 here and 0 to 4 for the regular banner getters. Textures stay
	/// null until their download finishes.
	/// </summary>
	public string GetPreAdURL(int bannerIndex)
	{
		return preBannerURL[bannerIndex];
	}

	public Texture GetPreBannerTexture(int bannerIndex)
	{
		return preBannerTextures[bannerIndex];
	}

	public string GetAdURL(int bannerIndex)
	{
		return bannerURL[bannerIndex];
	}
	
	public Texture GetBannerTexture(int bannerIndex)
	{
		return bannerTextures[bannerIndex];
	}

	public int GetCurrentCameraIndex()
	{
		return currentCameraIndex;
	}
	
	public void SetCurrentCameraIndex(int index)
	{
		this.currentCameraIndex = index;
	}

	public int GetVehicleCurrentColor()
	{
		return currentColorIndex;
	}
	
	public void SetVehicleCurrentColor(int colorIndex)
	{
		this.currentColorIndex = colorIndex;
	}

	public float GetCurrentTime()
	{
		return currentTime;
	}
	
	public void SetCurrentTime(float newTime)
	{
		this.currentTime = newTime;
	}

	public void IncDefeatCount()
	{
		defeatCrashAmount ++;
	}

	public bool ShowDefeatInterstitial()
	{
		// With the default amount of 3 this is true at 3, 6 and 9 defeats, and also at 0 before
		// any defeat.
		if(defeatCrashAmount % defeatInterstitialAmount == 0)
		{
			return true;
		}

		return false;
	}
}
