// Stand-in for the Unity engine (not the engine): a collider, whose contacts the host sends.
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
