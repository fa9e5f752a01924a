// Stand-in for the Unity engine (not the engine): a sound, read from a WAV file's header.
using System;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public int frequency { get; private set; }

		/// <summary>
		/// Reads the sample rate and the data chunk's size; the samples are not kept.
		/// </summary>
		internal AudioClip(string path)
		{
			byte[] wav = File.ReadAllBytes(path);
			name = Path.GetFileNameWithoutExtension(path);
			frequency = BitConverter.ToInt32(wav, 24);
			int bytesPerSecond = BitConverter.ToInt32(wav, 28);
			for(int chunk = 12; chunk + 8 <= wav.Length; chunk += 8 + BitConverter.ToInt32(wav, chunk + 4))
			{
				if(System.Text.Encoding.ASCII.GetString(wav, chunk, 4) == "data")
					length = BitConverter.ToInt32(wav, chunk + 4) / (float)bytesPerSecond;
			}
		}
	}
}
