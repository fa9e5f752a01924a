/*
 * Exercises the sound manager singleton in a started game: one-shot effects on a target object,
 * the manager's own effect source, the looped-effect and music sources, fading, and the global
 * sound-off switch. Each test calls StartGame first, then uses Engine.Run or Engine.RunUntil to
 * move simulated time forward before checking the AudioSource components.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void OneShotsAreCappedAtFourOfOneName()
	{
		StartGame();
		GameObject target = new GameObject("Target");

		// Five requests for one name on one target leave four AudioSource components, so the fifth
		// request adds nothing.
		for(int i = 0; i < 5; i++)
			SoundManager.Instance.PlaySound("crash", target);
		// A null target plays on the manager's own first AudioSource, which the second assertion
		// checks.
		SoundManager.Instance.PlaySound("sfx_cheering", null);

		Assert.Equal(4, target.GetComponents<AudioSource>().Length);
		Assert.True(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);

		// After 31 steps the finished one-shots have removed their components, so the cap no
		// longer blocks a new crash.
		Engine.Run(31);
		Assert.Empty(target.GetComponents<AudioSource>());
		SoundManager.Instance.PlaySound("crash", target);
		Assert.Single(target.GetComponents<AudioSource>());
	}

	[Fact]
	public void LoopedSoundAndMusic()
	{
		StartGame();
		// The array is fetched once and reused; going by the assertions, index 0 is the
		// looped-effect source and index 1 the music source.
		AudioSource[] sources = SoundManager.Instance.gameObject.GetComponents<AudioSource>();

		SoundManager.Instance.PlayLoopedSound("sfx_reverse", 0.5f);
		Assert.True(sources[0].isPlaying && sources[0].loop);
		SoundManager.Instance.StopLoopedSound();
		Assert.False(sources[0].isPlaying);

		SoundManager.Instance.PlayMusic("engine_loop");
		SoundManager.Instance.UpdateMusicPitch(1.2f);
		Engine.Run(6);
		// After six steps the music position falls between 0.09 and 0.11 with pitch set to 1.2.
		Assert.InRange(SoundManager.Instance.GetMusicTime(), 0.09f, 0.11f);
		Assert.Equal(1.2f, SoundManager.Instance.GetMusicPitch());

		SoundManager.Instance.PauseMusic();
		// Time spent paused does not advance the music position, so the same range still holds
		// after resuming.
		Engine.Run(6);
		SoundManager.Instance.ResumeMusic();
		Assert.True(sources[1].isPlaying);
		Assert.InRange(SoundManager.Instance.GetMusicTime(), 0.09f, 0.11f);

		SoundManager.Instance.StopMusic();
		Assert.False(SoundManager.Instance.GetMusicState());
	}

	[Fact]
	public void FadeOutStopsTheMusicUnlessAnotherSongStarts()
	{
		StartGame();
		SoundManager.Instance.PlayMusic("engine_loop");
		SoundManager.Instance.FadeOutMusic();
		// RunUntil returns true once the condition holds; the fade ends with music stopped and the
		// music source's volume back at 1.0.
		Assert.True(Engine.RunUntil(() => !SoundManager.Instance.GetMusicState()));
		Assert.Equal(1.0f, SoundManager.Instance.gameObject.GetComponents<AudioSource>()[1].volume);

		SoundManager.Instance.PlayMusic("engine_loop");
		SoundManager.Instance.FadeOutMusic();
		// Starting another song mid-fade cancels the fade: music still plays after 60 steps at the
		// requested 0.8 volume.
		SoundManager.Instance.PlayMusic("sfx_reverse", 0.8f);
		Engine.Run(60);
		Assert.True(SoundManager.Instance.GetMusicState());
		Assert.Equal(0.8f, SoundManager.Instance.gameObject.GetComponents<AudioSource>()[1].volume);
	}

	[Fact]
	public void SoundTurnedOffPlaysNothing()
	{
		StartGame();
		// StopSound turns sound off, after which both music and one-shot requests are ignored.
		SoundManager.Instance.StopSound();

		SoundManager.Instance.PlayMusic("engine_loop");
		SoundManager.Instance.PlaySound("crash", null);

		Assert.False(SoundManager.Instance.GetMusicState());
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
	}
}
