/*
 * Plays clips on four audio sources that the scene assigns; Awake publishes the latest woken
 * instance in obj, and each clip method indexes its own clip array, throwing on an index outside
 * it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager obj;
	public AudioSource musicSource, source1, source3, bikeSource;
	public AudioClip[] source1Clips, source3Clips;

	void Awake()
	{
		obj = this;
	}

	public void StopBgM()
	{
		musicSource.Stop();
	}

	public void PlaySource1Clip(int clip, float volume)
	{
		Play(source1, source1Clips[clip], volume);
	}

	public void stopBikeSound()
	{
		bikeSource.Stop();
	}

	public void PlaySource3Clip(int clip, float volume, string label)
	{
		Debug.Log(label);
		Play(source3, source3Clips[clip], volume);
	}

	/// <summary>
	/// Clip and volume are set before Play, so the source starts with them.
	/// </summary>
	void Play(AudioSource source, AudioClip clip, float volume)
	{
		source.clip = clip;
		source.volume = volume;
		source.Play();
	}
}
