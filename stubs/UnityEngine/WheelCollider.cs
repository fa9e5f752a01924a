// Stand-in for the Unity engine (not the engine): a wheel with no physics engine behind it; the
// host sets how it turns and what it touches.
namespace UnityEngine
{
	public class WheelCollider : Collider
	{
		public float rpm;
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public WheelHit groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit;
			return true;
		}
	}
}
