/*
 * Keeps a single effects player across scene loads, later copies destroying their own object; Stop
 * halts its AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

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

	public void Stop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
