// Stand-in for the Unity engine (not the engine): where a wheel touches the ground.
namespace UnityEngine
{
	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}
}
