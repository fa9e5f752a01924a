// Stand-in for the Unity engine (not the engine): saved settings, kept in a small text file beside
// the build so that they last from one start to the next.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> values = Read();
			values[key] = value.ToString();
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if(File.Exists(file))
			{
				foreach(string line in File.ReadAllLines(file))
				{
					int equals = line.IndexOf('=');
					values[line.Substring(0, equals)] = line.Substring(equals + 1);
				}
			}
			return values;
		}
	}
}
