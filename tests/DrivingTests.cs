/*
 * Drives a tractor from BuildTractor inside a started level and checks what the game does on
 * crashes, goal hits, gear changes, steering, braking and reverse. Each test reaches the action
 * phase with StartLevel, builds the tractor and runs one frame. It then feeds input through wheel
 * rpm, gears, GameManager flags or collision messages. Finally it reads back torques, steer
 * angles, sounds, effects, camera and game state.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	/// <summary>
	/// Builds the collision the game receives when the tractor meets an object with this tag: a new
	/// GameObject named Other with one contact point at (1, 3, 5).
	/// </summary>
	static Collision Hit(string tag)
	{
		GameObject other = new GameObject("Other");
		other.tag = tag;
		return new Collision { gameObject = other, contacts = new ContactPoint[] { new ContactPoint { point = new Vector3(1, 3, 5) } } };
	}

	[Fact]
	public void CrashingIntoAnObstacleLosesTheLevel()
	{
		GameManager gameManager = StartLevel(2);
		PlayerVehicle tractor = BuildTractor();
		Engine.Frame();
		tractor.CurrentGear = 1;

		// The same obstacle hit is sent twice, so the checks below show that the second hit adds
		// nothing. There is one crash sound source beside the one BuildTractor added, two in all,
		// and defeat is pushed once.
		tractor.gameObject.SendMessage("OnCollisionEnter", Hit("OBSTACLE"));
		tractor.gameObject.SendMessage("OnCollisionEnter", Hit("OBSTACLE"));

		Assert.Equal(0, tractor.CurrentGear);
		Assert.Equal(2, tractor.gameObject.GetComponents<AudioSource>().Length);
		// The contact was at y = 3, yet the crash effect is expected at a height of 0.5.
		Assert.Equal(0.5f, GameObject.Find("FxCrash(Clone)").transform.position.y);
		// Defeat is delayed: after 50 frames there is still no failure window.
		Engine.Run(50);
		Assert.Null(GameObject.Find("WindowFailure(Clone)"));
		Assert.True(Engine.RunUntil(() => gameManager.stateManager.GetCurrentState() == gameManager.gameStates.defeat));
		Assert.NotNull(GameObject.Find("WindowFailure(Clone)"));
		Assert.Equal(0.0f, Time.timeScale);
		Assert.Contains("Defeat on level 2", Log);
		Engine.Frame();
		// Assert.Single with a value counts only matching entries, so defeat must be on the stack
		// once, even after an extra frame.
		Assert.Single(gameManager.stateManager.GetStateStack(), gameManager.gameStates.defeat);
	}

	[Fact]
	public void CrashRules()
	{
		GameManager gameManager = StartLevel(1);
		PlayerVehicle tractor = BuildTractor();
		Engine.Frame();

		// A GOAL tag is no obstacle: no crash effect appears and the level stays in the action
		// phase.
		tractor.gameObject.SendMessage("OnCollisionEnter", Hit("GOAL"));
		Engine.Run(120);
		Assert.Null(GameObject.Find("FxCrash(Clone)"));
		Assert.Same(gameManager.gameStates.actionPhase, gameManager.stateManager.GetCurrentState());

		// With defeat pushed directly, the interstitial is pending only after the third defeat.
		for(int defeats = 1; defeats <= 3; defeats++)
		{
			gameManager.stateManager.PushState(gameManager.gameStates.defeat);
			Assert.Equal(defeats == 3, gameManager.isInterstitialPending());
		}
	}

	/// <summary>
	/// A tractor in the action phase on Android, its front wheels turning at rpm.
	/// </summary>
	PlayerVehicle Drive(GameManager gameManager, float rpm)
	{
		// Android here; KeyboardAxesDriveOffAndroid later switches to LinuxPlayer and sets
		// keyboard axes instead.
		Application.platform = RuntimePlatform.Android;
		PlayerVehicle tractor = BuildTractor();
		tractor.FrontLeftWheel.rpm = tractor.FrontRightWheel.rpm = rpm;
		gameManager.accelerating = true;
		Engine.Frame();
		return tractor;
	}

	[Fact]
	public void DrivingForwardAndInReverse()
	{
		GameManager gameManager = StartLevel(1);
		gameManager.acumWheelRotation = -100.0f;
		PlayerVehicle tractor = Drive(gameManager, 100.0f);
		SmoothFollow follow = Camera.mainCamera.GetComponent<SmoothFollow>();

		Assert.True(SoundManager.Instance.GetMusicState());
		// Expected pitch at 100 rpm: 0.9 + (100 / 640) / 4 = 0.9 + 0.0390625 = 0.9390625, checked
		// to 4 decimals.
		Assert.Equal(0.9f + (100.0f / 640.0f) / 4.0f, SoundManager.Instance.GetMusicPitch(), 4);
		Assert.Equal(75.0f, tractor.FrontLeftWheel.motorTorque);
		Assert.Equal(12.0f, tractor.FrontRightWheel.steerAngle, 4);
		Assert.True(EffectManager.IsEffectPlaying(gameManager.prefabs.fxTrail, tractor.trailHolderRight));
		Assert.True(EffectManager.IsEffectPlaying(gameManager.prefabs.fxTrail, tractor.trailHolderLeft));

		// Gear 1 with the front-left wheel at -50 rpm is reverse. The reverse loop plays and
		// torque turns negative (-67.5, against 75 forward). Steering moves to the back wheels
		// with the sign flipped (-12), and the camera takes index 3 and the reverse target.
		gameManager.currentGear = 1;
		tractor.FrontLeftWheel.rpm = -50.0f;
		Engine.Run(2);
		AudioSource loop = SoundManager.Instance.GetComponent<AudioSource>();
		Assert.True(loop.isPlaying && loop.clip.name == "sfx_reverse");
		Assert.Equal(-67.5f, tractor.FrontLeftWheel.motorTorque, 4);
		Assert.Equal(0.0f, tractor.FrontLeftWheel.steerAngle);
		Assert.Equal(-12.0f, tractor.BackLeftWheel.steerAngle, 4);
		Assert.Equal(3, gameManager.GetCurrentCameraIndex());
		Assert.Same(tractor.GetComponent<Vehicle>().cameraTargetReverse.transform, follow.target);

		// Back in gear 0 going forward, the camera index returns to 0 and the following camera has
		// no parent.
		gameManager.currentGear = 0;
		tractor.FrontLeftWheel.rpm = 100.0f;
		Engine.Frame();
		Assert.Equal(0, gameManager.GetCurrentCameraIndex());
		Assert.Null(follow.transform.parent);
		// 6000 frames of driving still leave the music on; only the pause state pushed below turns
		// it off, after one frame.
		Engine.Run(6000);
		Assert.True(SoundManager.Instance.GetMusicState());

		gameManager.stateManager.PushState(gameManager.gameStates.pause);
		Engine.Frame();
		Assert.False(SoundManager.Instance.GetMusicState());
	}

	[Fact]
	public void KeyboardAxesDriveOffAndroid()
	{
		GameManager gameManager = StartLevel(1);
		PlayerVehicle tractor = Drive(gameManager, 100.0f);
		// Off Android, a Vertical axis of -1 gives -75 torque and a Horizontal axis of 0.5 gives a
		// 30 degree steer, although the wheels still turn at 100 rpm.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.SetAxis("Vertical", -1.0f);
		Input.SetAxis("Horizontal", 0.5f);

		Engine.Frame();

		Assert.Equal(-75.0f, tractor.FrontLeftWheel.motorTorque);
		Assert.Equal(30.0f, tractor.FrontLeftWheel.steerAngle);
	}

	[Fact]
	public void BrakingRampsAndRemovesTheTrails()
	{
		GameManager gameManager = StartLevel(1);
		PlayerVehicle tractor = Drive(gameManager, 100.0f);
		gameManager.accelerating = false;

		tractor.PressBrake();
		// Brake torque builds over frames: between 60 and 80 after 30 frames, then 140 after 61,
		// by which time the gear has dropped to 0.
		Engine.Run(30);
		Assert.InRange(tractor.FrontLeftWheel.brakeTorque, 60.0f, 80.0f);
		Assert.False(EffectManager.IsEffectPlaying(gameManager.prefabs.fxTrail, tractor.trailHolderRight));
		Engine.Run(31);
		Assert.Equal(140.0f, tractor.FrontLeftWheel.brakeTorque, 3);
		Assert.Equal(0, tractor.CurrentGear);

		tractor.ReleaseBrake();
		// Releasing leaves a brake torque of 10, while FullStop below sets it to 0 and resets the
		// gear.
		Assert.Equal(10.0f, tractor.FrontLeftWheel.brakeTorque);
		gameManager.accelerating = true;
		Engine.Frame();
		Assert.True(EffectManager.IsEffectPlaying(gameManager.prefabs.fxTrail, tractor.trailHolderRight));

		tractor.CurrentGear = 1;
		tractor.FullStop();
		Assert.Equal(0.0f, tractor.FrontLeftWheel.brakeTorque);
		Assert.Equal(0, tractor.CurrentGear);

		AudioSource engineSound = tractor.GetComponent<AudioSource>();
		engineSound.clip = (AudioClip)Resources.Load("Sounds/engine_loop", typeof(AudioClip));
		engineSound.Play();
		tractor.StopSound();
		Assert.False(engineSound.isPlaying);
	}

	[Fact]
	public void GearsSteeringClampAndTorqueCut()
	{
		GameManager gameManager = StartLevel(1);
		// With gear ratios {4, 2}, 800 rpm ends in gear 1 and 300 rpm drops it to 0. At 100 rpm a
		// manually set gear 1 stays.
		PlayerVehicle tractor = Drive(gameManager, 800.0f);
		Assert.Equal(1, tractor.CurrentGear);

		tractor.FrontLeftWheel.rpm = tractor.FrontRightWheel.rpm = 300.0f;
		Engine.Frame();
		Assert.Equal(0, tractor.CurrentGear);

		tractor.CurrentGear = 1;
		tractor.FrontLeftWheel.rpm = tractor.FrontRightWheel.rpm = 100.0f;
		Engine.Frame();
		Assert.Equal(1, tractor.CurrentGear);

		// An accumulated wheel rotation of 1000, with the front-left wheel at 700 rpm and the
		// right one still at 100, is expected to steer -86.4 and cut the motor torque to 0.
		gameManager.acumWheelRotation = 1000.0f;
		tractor.FrontLeftWheel.rpm = 700.0f;
		Engine.Frame();
		Assert.Equal(-86.4f, tractor.FrontLeftWheel.steerAngle, 4);
		Assert.Equal(0.0f, tractor.FrontLeftWheel.motorTorque);
	}
}
