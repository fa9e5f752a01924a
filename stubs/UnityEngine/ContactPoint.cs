// Stand-in for the Unity engine (not the engine): one point of a contact.
namespace UnityEngine
{
	public struct ContactPoint
	{
		public Vector3 point;
	}
}
