// Stand-in for the Unity engine (not the engine): a sound player with no sound output; it keeps
// time as it plays.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1.0f;
		public float pitch = 1.0f;
		public float dopplerLevel = 1.0f;

		bool playing;
		float time;
		float oneShotTimeLeft;

		/// <summary>
		/// The clip, or a one-shot, is playing.
		/// </summary>
		public bool isPlaying
		{
			get { return playing || oneShotTimeLeft > 0; }
		}

		public int timeSamples
		{
			get { return clip == null ? 0 : (int)(time * clip.frequency); }
		}

		public void Play()
		{
			playing = clip != null;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			oneShotTimeLeft = System.Math.Max(oneShotTimeLeft, oneShot.length);
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
			time = 0.0f;
		}

		internal void Advance(float deltaTime)
		{
			oneShotTimeLeft -= deltaTime;
			if(!playing)
				return;
			time += deltaTime;
			if(time >= clip.length)
			{
				if(loop)
					time = Mathf.Repeat(time, clip.length);
				else
					Stop();
			}
		}
	}
}
