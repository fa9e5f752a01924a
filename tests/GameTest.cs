/*
 * Base class for the game tests. Its constructor resets the engine and sends console output into a
 * string read back as Log, and Dispose restores the console. Helpers start the game or a level by
 * running frames until the main-menu window or the action phase appears. Others build child
 * objects, click every direct child of a window, and assemble a tractor with camera. Tests run one
 * at a time, as Console.SetOut and the engine's static state are shared by the whole process.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with nothing saved; what the game logs is kept in Log.
/// </summary>
public class GameTest : IDisposable
{
	StringWriter console = new StringWriter();
	/// <summary>
	/// Captured before the constructor redirects the console, so Dispose can hand it back.
	/// </summary>
	TextWriter originalConsole = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		Console.SetOut(console);
	}

	public void Dispose()
	{
		Console.SetOut(originalConsole);
	}

	protected string Log
	{
		get { return console.ToString(); }
	}

	protected GameManager StartGame()
	{
		GameManager gameManager = FirstScene.Load();
		// The main-menu window appearing is taken as the sign that the game has finished starting.
		Assert.True(Engine.RunUntil(() => GameObject.Find("WindowMainMenu(Clone)") != null));
		return gameManager;
	}

	protected GameManager StartLevel(int levelIndex)
	{
		GameManager gameManager = StartGame();
		gameManager.LoadLevel(levelIndex);
		Assert.True(Engine.RunUntil(() => gameManager.stateManager.GetCurrentState() == gameManager.gameStates.actionPhase));
		return gameManager;
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Through the parent setter the child keeps its world pose, the origin with no turn,
		// rather than its local one.
		child.transform.parent = parent.transform;
		return child;
	}

	protected static void Click(GameObject window)
	{
		// Only direct children get OnClick. The Transform enumerator walks a copy of the child
		// list, so a button that closes or moves objects during its click does not break the loop.
		foreach(Transform button in window.transform)
			button.gameObject.SendMessage("OnClick");
	}

	/// <summary>
	/// A level's tractor and main camera, as a level scene holds them: gear ratios {4, 2}.
	/// </summary>
	protected static PlayerVehicle BuildTractor()
	{
		// Tagged MainCamera and given the SmoothFollow that DrivingTests reads from
		// Camera.mainCamera.
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<SmoothFollow>();

		GameObject tractor = new GameObject("Tractor");
		// GoalRules shows an untagged vehicle is ignored at the goal, so the tractor carries the
		// VEHICLE tag.
		tractor.tag = "VEHICLE";
		tractor.AddComponent<Rigidbody>();
		tractor.AddComponent<AudioSource>();
		PlayerVehicle playerVehicle = tractor.AddComponent<PlayerVehicle>();
		Vehicle vehicle = tractor.AddComponent<Vehicle>();
		playerVehicle.FrontLeftWheel = Child(tractor, "FrontLeftWheel").AddComponent<WheelCollider>();
		playerVehicle.FrontRightWheel = Child(tractor, "FrontRightWheel").AddComponent<WheelCollider>();
		playerVehicle.BackLeftWheel = Child(tractor, "BackLeftWheel").AddComponent<WheelCollider>();
		playerVehicle.BackRightWheel = Child(tractor, "BackRightWheel").AddComponent<WheelCollider>();
		playerVehicle.wheelTransforms = new Transform[4];
		for(int i = 0; i < 4; i++)
			playerVehicle.wheelTransforms[i] = Child(tractor, "WheelMesh" + i).transform;
		playerVehicle.trailHolderRight = Child(tractor, "TrailHolderRight");
		playerVehicle.trailHolderLeft = Child(tractor, "TrailHolderLeft");
		playerVehicle.centerOfMass = Child(tractor, "CenterOfMass").transform;
		// Two gears; the gear-change checks in DrivingTests depend on these ratios.
		playerVehicle.GearRatio = new float[] { 4, 2 };
		vehicle.cameraTarget = Child(tractor, "CameraTarget");
		vehicle.cameraTargetReverse = Child(tractor, "CameraTargetReverse");
		vehicle.cameraTransform2 = Child(tractor, "CameraTransform2").transform;
		return playerVehicle;
	}
}
