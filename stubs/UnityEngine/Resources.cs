// Stand-in for the Unity engine (not the engine): assets from the Resources folder that ships with
// the build (src/Resources); sounds are WAV files.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// null where there is no such file.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			if(systemTypeInstance != typeof(AudioClip) || !File.Exists(file))
				return null;
			return new AudioClip(file);
		}
	}
}
