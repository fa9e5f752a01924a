// Stand-in for the Unity engine (not the engine): scene loading and the platform. Scenes are not
// written, so a load adds no objects.
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Set by the host; not Android by default.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// Unloads every scene object that DontDestroyOnLoad does not keep.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach(GameObject gameObject in Engine.SceneObjects())
			{
				if(gameObject.transform.parent == null && !gameObject.keep)
					Object.DestroyImmediate(gameObject);
			}
			loadedLevelName = name;
			Debug.Log("Loaded level " + name);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			Debug.Log("Loading level " + name + " additively");
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Debug.Log("Application quit");
		}
	}
}
