/*
 * Keeps a single music player across scene loads, later copies destroying their own object; Play
 * sets the AudioSource's clip and starts it, Stop halts it.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager instance;

	void Awake()
	{
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}
	}

	public void Play(AudioClip clip)
	{
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play();
	}

	public void Stop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
