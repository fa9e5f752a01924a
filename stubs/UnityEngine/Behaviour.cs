// Stand-in for the Unity engine (not the engine): a component that can be switched on and off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
	}
}
