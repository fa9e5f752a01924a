// Stand-in for the Unity engine (not the engine): the engine's enums that the scripts name.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	public enum Space
	{
		World,
		Self,
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126,
	}
}
