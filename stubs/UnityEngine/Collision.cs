// Stand-in for the Unity engine (not the engine): a contact, as the host sends it with OnCollisionEnter.
namespace UnityEngine
{
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}
