// Stand-in for the Unity engine (not the engine): what a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
	}
}
