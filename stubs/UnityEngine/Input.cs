// Stand-in for the Unity engine (not the engine): input, as values the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;

		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// True during the next frame only.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0.0f;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
		}

		internal static void Clear()
		{
			keysDown.Clear();
			axes.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
