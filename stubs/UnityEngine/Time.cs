// Stand-in for the Unity engine (not the engine): game time, a fixed step scaled by timeScale, and
// the physics step.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1.0f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}
}
