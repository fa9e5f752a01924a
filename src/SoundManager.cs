/*
 * Plays one-shot sounds, one looped sound and stacked music tracks from clips in Resources under
 * "Sounds/". Awake adds two AudioSources to its own GameObject and publishes itself as Instance:
 * one source is shared by unplaced one-shots and the looped sound, the other plays music.
 * One-shots are capped per clip name by a counter, which coroutines decrease once each clip's
 * length has passed. After StopSound, the play methods do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour 
{
	private const string FILE_FORMAT = "Sounds/{0}";

	/// <summary>
	/// Limit on overlapping one-shots per clip name. Calls beyond it are dropped without notice.
	/// </summary>
	private const int MAX_CONCURRENT_SOUNDS = 4;

	/// <summary>
	/// Fade step, in volume units per second of scaled time.
	/// </summary>
	private const float FADE_VOLUME = 0.01f;

	public static SoundManager Instance {get; private set;}
	public bool isActive {get; private set;}

	/// <summary>
	/// Music clips in play order. StopMusic pops the top one, and ResumeMusic falls back to the new
	/// top when no clip is set.
	/// </summary>
	private Stack<AudioClip> musicClipStack;
	
	private string currentMusicName = string.Empty;
	
	private AudioSource soundInstance;
	private AudioSource musicInstance;
	
	/// <summary>
	/// Number of one-shots currently counted as playing for each sound name.
	/// </summary>
	private Dictionary<string, int> currentSoundsCount;
	
	private GameObject soundInstanceGO;

	void Awake()
	{
		isActive = true;
		soundInstanceGO = this.gameObject;
		Instance = this;
		soundInstance = (AudioSource)soundInstanceGO.AddComponent(typeof(AudioSource));
		musicInstance = (AudioSource)soundInstanceGO.AddComponent(typeof(AudioSource));

		currentSoundsCount = new Dictionary<string, int>();
		musicClipStack = new Stack<AudioClip>();
	}
	
	public void PlaySound(string soundName, GameObject target)
	{
		PlaySound(soundName, target, Singleton<GameManager>.Instance.soundVolume);
	}
	
	public void PlaySound(string soundName, GameObject target, float volume)
	{
		if(isActive)
		{
			if(!currentSoundsCount.ContainsKey(soundName))
			{
				currentSoundsCount.Add(soundName, 0);
			}
			
			if(currentSoundsCount[soundName] < MAX_CONCURRENT_SOUNDS)
			{
				AudioClip clip = (AudioClip)Resources.Load(string.Format(FILE_FORMAT, soundName), typeof(AudioClip));
				
				if(target != null)
				{
					// Sounds on a target whose names lack "GUI" get twice the volume, so 1.0
					// becomes 2.0.
					if(!soundName.Contains("GUI"))
					{
						volume *= 2.0f;
					}
					
					// Adds a new AudioSource for each call and removes it once the clip length has
					// passed.
					AudioSource objSndSource = (AudioSource)target.AddComponent(typeof(AudioSource));			
					
					objSndSource.loop = false;
					
					objSndSource.PlayOneShot(clip, volume);
					
					objSndSource.dopplerLevel = 0.0f;
					
					Destroy(objSndSource, clip.length);					
				}
				else 
				{
					soundInstance.loop = false;
					soundInstance.PlayOneShot(clip, volume);
				}
				
				currentSoundsCount[soundName]++;
				// WaitForSeconds counts scaled time, so the counts do not go down while timeScale
				// is 0.
				StartCoroutine(WaitAndDecreaseSoundCount(soundName, clip.length));
			}
		}
	}

	public void PlayLoopedSound(string soundName, float volume)
	{
		if(isActive)
		{
			soundInstance.loop = true;
			soundInstance.volume = volume;
			soundInstance.clip = (AudioClip)Resources.Load(string.Format(FILE_FORMAT, soundName), typeof(AudioClip));
			soundInstance.Play();
		}
	}

	public void StopLoopedSound()
	{
		if(soundInstance != null)
		{
			soundInstance.Stop();
		}
	}
	
	public void PlayMusic(string musicName)
	{
		PlayMusic(musicName, 1.0f);
	}
	
	public void PlayMusic(string musicName, float volume)
	{
		if(isActive)
		{
			// Replaying the track already on top does not push it again. Only a different name
			// adds a stack entry.
			if(musicClipStack.Count == 0 || musicClipStack.Peek().name != musicName)
			{
				musicInstance.clip = (AudioClip)Resources.Load(string.Format(FILE_FORMAT, musicName), typeof(AudioClip));
				musicInstance.loop = true;
				musicInstance.volume = volume;
				musicClipStack.Push(musicInstance.clip);
			}
			
			currentMusicName = musicName;
			musicInstance.Play();
		}
	}
	
	public void PauseMusic()
	{
		if(musicInstance != null)
		{
			musicInstance.Pause();
		}
	}
	
	public void ResumeMusic()
	{
		if(musicInstance != null)
		{
			if(musicInstance.clip != null)
			{
				musicInstance.Play();
			}
			else if(musicClipStack.Count > 0 && musicClipStack.Peek() != null)
			{
				musicInstance.clip = musicClipStack.Peek();
				// A track restored this way plays at GameManager.soundVolume, not at the volume it
				// was started with.
				musicInstance.volume = Singleton<GameManager>.Instance.soundVolume;
				musicInstance.Play();
			}
		}
	}
	
	public void StopMusic()
	{
		if(musicInstance != null && musicInstance.clip != null)
		{
			musicInstance.Stop();
			musicInstance.clip = null;
			musicClipStack.Pop();
		}
	}
	
	public float GetMusicTime()
	{
		if(musicInstance != null && musicInstance.clip != null)
		{
			// Turns the playback position from samples into seconds, for example 88200 samples at
			// 44100 Hz gives 2.0.
			return (float)musicInstance.timeSamples / musicInstance.clip.frequency;
		}
		
		return 0;
	}

	public bool GetMusicState()
	{
		if(musicInstance != null && musicInstance.clip != null && isActive)
		{
			return true;
		}
		
		return false;
	}
	
	public void StopSound()
	{
		isActive = false;
	}
	
	public void UpdateMusicPitch(float newPitch)
	{
		if(musicInstance != null)
		{
			musicInstance.pitch = newPitch;
		}
	}

	public float GetMusicPitch()
	{
		if(musicInstance != null)
		{
			return musicInstance.pitch;
		}

		// -1 means there is no music source.
		return -1.0f;
	}

	IEnumerator WaitAndDecreaseSoundCount(string soundName, float time)
	{
		yield return new WaitForSeconds(time);
		currentSoundsCount[soundName]--;
	}

	public void FadeOutMusic()
	{
		if(isActive && musicInstance != null && musicInstance.isPlaying)
		{
			StartCoroutine(FadeOutMusicRoutine());
		}
	}

	IEnumerator FadeOutMusicRoutine()
	{
		//this could keep going forever if there's another song that starts playing right away, so we filter that out using the fadingMusicName variable
		string fadingMusicName = currentMusicName;
		float startVolume = musicInstance.volume;
		// The fade ends when the music stops or another track has replaced currentMusicName.
		while(musicInstance != null && musicInstance.isPlaying && fadingMusicName == currentMusicName)
		{
			if(musicInstance.volume > FADE_VOLUME)
			{
				// Volume falls by 0.01 per second, so fading from 1.0 takes about 99 seconds of
				// scaled time.
				musicInstance.volume -= FADE_VOLUME * Time.deltaTime;
			}
			else
			{
				// Clearing the clip stops playback, which ends the loop. The starting volume is
				// restored for the next track.
				StopMusic();
				musicInstance.volume = startVolume;
			}
			
			yield return null;
		}
	}
}
