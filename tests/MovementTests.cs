/*
 * Tests the movement scripts with frames run directly. PhyshicsMovement is driven through the
 * GameManager's acumWheelRotation and accelerating from StartGame; the others need no game
 * started. Inputs are set by hand (mouse position, drag messages, wheel rpm and slip), and the
 * tests check velocity, yaw, camera placement and skid marks.
 */
using UnityEngine;
using Xunit;

public class MovementTests : GameTest
{
	[Fact]
	public void PhyshicsMovementPushesSteersAndStops()
	{
		GameManager gameManager = StartGame();
		GameObject body = new GameObject("Body");
		body.AddComponent<Rigidbody>();
		body.AddComponent<PhyshicsMovement>();
		// -300 of accumulated wheel rotation turns nothing while not accelerating. Yaw stays 0
		// after the first frame and becomes positive, 1 to 180 degrees, once accelerating.
		gameManager.acumWheelRotation = -300.0f;

		Engine.Frame();
		Assert.Equal(0.0f, body.transform.eulerAngles.y);

		gameManager.accelerating = true;
		Engine.Frame();
		Assert.True(body.rigidbody.velocity.z > 1.0f);
		Assert.InRange(body.transform.eulerAngles.y, 1.0f, 180.0f);

		body.GetComponent<PhyshicsMovement>().PressBrake();
		// PressBrake stops the body at once, with no ramp.
		Assert.Equal(0.0f, body.rigidbody.velocity.magnitude);

		// 30 frames of 1/30 and 120 frames of 1/120 both make one second. Comparing the speed
		// reached, rounded to whole units, checks that the movement does not depend on the frame
		// step.
		Engine.step = 1.0f / 30.0f;
		Engine.Run(30);
		float speedAt30 = body.rigidbody.velocity.z;
		body.GetComponent<PhyshicsMovement>().PressBrake();
		Engine.step = 1.0f / 120.0f;
		Engine.Run(120);
		Assert.Equal(speedAt30, body.rigidbody.velocity.z, 0);
	}

	[Fact]
	public void SmoothFollowTracksTheHeadingOrTheDraggedYaw()
	{
		GameObject target = new GameObject("Target");
		target.transform.rotation = Quaternion.Euler(0, 90, 0);
		SmoothFollow follow = new GameObject("Camera").AddComponent<SmoothFollow>();
		follow.target = target.transform;

		Engine.Run(300);
		// Yaw 90 turns the target's forward to +x, so the camera, about 8 units behind, settles
		// near x = -8.
		Assert.InRange(follow.transform.eulerAngles.y, 89.0f, 91.0f);
		Assert.InRange(follow.transform.position.x, -8.1f, -7.9f);

		follow.lockedView = false;
		// Unlocked, the camera follows userRotationY (180) instead of the target's heading (90).
		follow.userRotationY = 180.0f;
		Engine.Run(300);
		Assert.InRange(follow.transform.eulerAngles.y, 179.0f, 181.0f);
	}

	[Fact]
	public void CameraMovementDragsReleasesAndRelocks()
	{
		SmoothFollow follow = new GameObject("Camera").AddComponent<SmoothFollow>();
		GameObject dragArea = new GameObject("DragArea");
		dragArea.AddComponent<cameraMovement>().turnSpeedLimit = 5.0f;

		Input.mousePosition = new Vector3(100, 100, 0);
		dragArea.SendMessage("OnDrag");
		Assert.False(follow.lockedView);
		Assert.Equal(0.0f, follow.userRotationY);
		// A 60-pixel drag is capped at turnSpeedLimit, giving a turn of 5.
		Input.mousePosition = new Vector3(160, 100, 0);
		dragArea.SendMessage("OnDrag");
		Assert.Equal(5.0f, follow.userRotationY);

		// After OnPress with false, dragging no longer turns the view; a double click relocks it.
		dragArea.SendMessage("OnPress", false);
		Input.mousePosition = new Vector3(100, 100, 0);
		dragArea.SendMessage("OnDrag");
		Assert.Equal(5.0f, follow.userRotationY);

		dragArea.SendMessage("OnDoubleClick");
		Assert.True(follow.lockedView);
	}

	[Fact]
	public void WheelAlignTurnsTheMeshAndDropsSkidMarks()
	{
		WheelCollider wheel = new GameObject("Wheel").AddComponent<WheelCollider>();
		WheelAlignScript align = new GameObject("WheelMesh").AddComponent<WheelAlignScript>();
		align.CorrespondingCollider = wheel;
		align.SlipPrefab = Engine.Prefab("SkidMark");
		wheel.rpm = 60.0f;
		// A slip of 1.5 leaves no skid mark; -1.6 below makes one.
		wheel.groundHit.sidewaysSlip = 1.5f;

		Engine.Run(60);
		Assert.InRange(align.RotationValue, 89.9f, 90.1f);
		Assert.Null(GameObject.Find("SkidMark(Clone)"));

		wheel.groundHit.sidewaysSlip = -1.6f;
		Engine.Frame();
		Assert.NotNull(GameObject.Find("SkidMark(Clone)"));
	}
}
