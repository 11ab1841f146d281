/*
 * Keeps a single UserData across scene loads and plays its levelMusic through
 * MusicManager.instance, which must already exist.
 */
using UnityEngine;

public class UserData : MonoBehaviour {

	public static UserData instance;
	public AudioClip levelMusic;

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

	public void playLevelMusic()
	{
		MusicManager.instance.Play(levelMusic);
	}
}
