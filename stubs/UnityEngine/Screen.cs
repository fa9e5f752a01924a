// Stand-in for the Unity engine (not the engine): the screen settings the scripts set.
namespace UnityEngine
{
	public static class Screen
	{
		public static int sleepTimeout;
	}
}
