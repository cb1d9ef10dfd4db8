/*
 * Owns the game's audio and persists across scenes: the first instance survives scene loads, and
 * any later copy destroys itself in Awake. Start plays music unless DG_Un_Music is 0, with an
 * unset key counting as on. Every one-shot sound plays only when DG_Un_Sound is exactly 1, which
 * an unset key is not.
 */
using UnityEngine;

public class GameHandler : MonoBehaviour
{
	public static GameHandler instance;
	public AudioClip _ButtonClickSound;
	public AudioSource _Sound;
	public AudioSource _Music;
	
	void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Start()
	{
		if(PlayerPrefs.GetInt("DG_Un_Music", 1) == 1)
		{
			MusicON();
		}
	}
	
	public void ButtonClickSound()
	{
		PlaySound(_ButtonClickSound);
	}
	
	public void CountDownSounds(AudioClip pClip)
	{
		PlaySound(pClip);
	}
	
	public void PlayCrashSound(AudioClip pClip)
	{
		PlaySound(pClip);
	}
	
	public void MusicOff()
	{
		_Music.Stop();
	}
	
	public void MusicON()
	{
		if(!_Music.isPlaying)
		{
			_Music.Play();
		}
	}
	
	void PlaySound(AudioClip pClip)
	{
		if(PlayerPrefs.GetInt("DG_Un_Sound") == 1)
		{
			_Sound.PlayOneShot(pClip);
		}
	}
}
