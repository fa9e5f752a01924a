/*
 * Tests menu buttons, windows and items. Each test builds the objects a button needs, then sends
 * OnClick, a drag-free key press or a frame, and checks windows, textures, time scale, log lines
 * and equipment. Windows are Engine.Prefab prefabs copied with Object.Instantiate, so a copy,
 * named with (Clone), can be told from its prefab.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void ChoosingAColourRetexturesTheTractor()
	{
		GameManager gameManager = StartGame();
		GameObject tractor = new GameObject("RotatingTractor");
		tractor.tag = "ROTATING";
		RotatingTractor rotating = tractor.AddComponent<RotatingTractor>();
		rotating.chasisRenderer = tractor.AddComponent<Renderer>();
		// Three materials; the colour choice is expected to retexture the first and third and
		// leave index 1 untouched.
		rotating.chasisRenderer.materials = new Material[] { new Material(), new Material(), new Material() };
		rotating.materialSet_1 = new Texture(new byte[0]);
		rotating.materialSet_2 = new Texture(new byte[0]);
		rotating.materialSet_3 = new Texture(new byte[0]);
		GameObject button = new GameObject("ButtonColor3");
		button.AddComponent<ButtonChooseColor>().colorIndex = 2;
		// Before any click the tractor shows the first set, for colour index 0.
		Engine.Frame();
		Assert.Same(rotating.materialSet_1, rotating.chasisRenderer.materials[0].mainTexture);

		// Index 2 picks the third set, materialSet_3; by now the tractor has also turned about its
		// vertical axis.
		button.SendMessage("OnClick");

		Assert.Equal(2, gameManager.GetVehicleCurrentColor());
		Assert.Same(rotating.materialSet_3, rotating.chasisRenderer.materials[0].mainTexture);
		Assert.Same(rotating.materialSet_3, rotating.chasisRenderer.materials[2].mainTexture);
		Assert.Null(rotating.chasisRenderer.materials[1].mainTexture);
		Assert.NotEqual(0.0f, tractor.transform.eulerAngles.y);

		// Index 3 has no set behind it, and the texture is expected to stay the third one.
		button.GetComponent<ButtonChooseColor>().colorIndex = 3;
		button.SendMessage("OnClick");
		Assert.Same(rotating.materialSet_3, rotating.chasisRenderer.materials[0].mainTexture);
	}

	/// <summary>
	/// A window prefab whose one button is set up by addButton.
	/// </summary>
	static GameObject Window(string name, System.Action<GameObject, GameObject> addButton)
	{
		GameObject prefab = Engine.Prefab(name);
		// The button is a child of the prefab, so it lies inside the hierarchy that Instantiate
		// copies.
		addButton(prefab, Child(prefab, "Button"));
		return prefab;
	}

	[Fact]
	public void WindowButtonsCloseTheirOwnCopy()
	{
		StartGame();
		GameObject other = Engine.Prefab("WindowOther");
		// Each parentWindow points at its prefab root. That root is inside what Instantiate
		// copies, so in Unity each copy's button points at its own copy, and clicking it closes
		// that copy and leaves the prefab. backWindow and nextWindow point outside, at the
		// WindowOther prefab, so they still open new copies of it.
		GameObject[] prefabs = new GameObject[] {
			Window("WindowAccept", (window, button) => button.AddComponent<ButtonAccept>().parentWindow = window),
			Window("WindowBack", (window, button) => { ButtonBack b = button.AddComponent<ButtonBack>(); b.parentWindow = window; b.backWindow = other; }),
			Window("WindowNext", (window, button) => { ButtonNext b = button.AddComponent<ButtonNext>(); b.parentWindow = window; b.nextWindow = other; }),
			Window("PopupRateMe", (window, button) => button.AddComponent<ButtonCloseWindow>().parentWindow = window),
			Window("WindowQuit", (window, button) => button.AddComponent<ButtonCloseGame>()) };
		GameObject[] copies = System.Array.ConvertAll(prefabs, prefab => Object.Instantiate(prefab) as GameObject);

		foreach(GameObject copy in copies)
			Click(copy);
		Engine.Frame();

		// Assert.True on a Unity object uses its bool conversion, false once destroyed. All
		// prefabs survive, the first four copies are gone, and the quit window's copy stays.
		Assert.All(prefabs, prefab => Assert.True(prefab));
		Assert.False(copies[0] || copies[1] || copies[2] || copies[3]);
		Assert.True(copies[4]);
		Assert.NotNull(GameObject.Find("WindowLevelSelection(Clone)"));
		int otherWindows = System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), found => found.name == "WindowOther(Clone)").Length;
		// Two copies of WindowOther, from the Back and the Next button.
		Assert.Equal(2, otherWindows);
		Assert.Contains("Rate Screen / No", Log);
		Assert.Contains("Backpage button click / Yes (Quit)", Log);
		Assert.Contains("Application quit", Log);
	}

	[Fact]
	public void BackToMenuStopsTheLoopAndOpensLevelSelection()
	{
		GameManager gameManager = StartLevel(2);
		// A running loop, so the test can check that the button stops it.
		SoundManager.Instance.PlayLoopedSound("engine_loop", 1.0f);
		GameObject button = new GameObject("ButtonBackToMenu");
		button.AddComponent<ButtonBackToMenu>();

		button.SendMessage("OnClick");

		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
		// The click switches to the loading state at once. The level-selection window appears only
		// after frames run, by which time the stack holds the initial state alone.
		Assert.Same(gameManager.gameStates.loading, gameManager.stateManager.GetCurrentState());
		Assert.True(Engine.RunUntil(() => GameObject.Find("WindowLevelSelection(Clone)") != null));
		Assert.Same(gameManager.gameStates.initial, gameManager.stateManager.GetCurrentState());
		Assert.Single(gameManager.stateManager.GetStateStack());
		Assert.Contains("Loading level MainMenu additively", Log);
	}

	[Fact]
	public void EscapeAsksBeforeLeavingAndResumes()
	{
		GameManager gameManager = StartGame();
		GameObject prefab = gameManager.prefabs.windowPreClose;
		// A resume button with no nextWindow, added to the pre-close prefab so that its copies
		// carry it.
		Child(prefab, "ButtonResume").AddComponent<ButtonNext>().parentWindow = prefab;

		// Two Escape presses, each followed by a frame, still leave one resume button, with the
		// window open, time stopped and the banner hidden.
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();

		Assert.Single(System.Array.FindAll(Object.FindObjectsOfType(typeof(ButtonNext)), found => found.name == "ButtonResume"));
		Assert.True(gameManager.isPreCloseOpen());
		Assert.Equal(0.0f, Time.timeScale);
		Assert.Contains("Ads: banner hidden", Log);

		// Clicking the copy's resume button closes it and restores time scale 1 and the banner.
		Click(GameObject.Find("WindowPreClose(Clone)"));
		Engine.Frame();

		Assert.Null(GameObject.Find("WindowPreClose(Clone)"));
		Assert.False(gameManager.isPreCloseOpen());
		Assert.Equal(1.0f, Time.timeScale);
		Assert.Contains("Ads: banner shown", Log);
	}

	[Fact]
	public void EquipItemsEquipsTheListedItemsOnce()
	{
		InvDatabase database = new GameObject("Database").AddComponent<InvDatabase>();
		// Item 7 allows levels 2 to 3; Assert.InRange below includes both ends.
		database.items.Add(new InvBaseItem { id = 7, minItemLevel = 2, maxItemLevel = 3 });
		GameObject chest = new GameObject("Chest");
		// ID 99 has no item in the database, so it is logged as unresolved and skipped, leaving
		// one equipped item.
		chest.AddComponent<EquipItems>().itemIDs = new int[] { 7, 99 };

		Engine.Frame();

		InvEquipment equipment = chest.GetComponent<InvEquipment>();
		Assert.Same(database.items[0], equipment.equippedItems[0].baseItem);
		Assert.InRange(equipment.equippedItems[0].itemLevel, 2, 3);
		Assert.Single(equipment.equippedItems);
		Assert.Contains("Can't resolve the item ID of 99", Log);
		// EquipItems is expected to remove itself after equipping, so it runs once.
		Assert.Null(chest.GetComponent<EquipItems>());

		GameObject button = new GameObject("ButtonRandomItem");
		button.AddComponent<EquipRandomItem>().equipment = equipment;
		// The random-item button equips a second item into the same equipment.
		button.SendMessage("OnClick");
		Assert.Equal(2, equipment.equippedItems.Count);
	}
}
