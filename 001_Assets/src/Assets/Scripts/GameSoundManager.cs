/*
 * Singleton that forwards its assigned crash clip to GameHandler for playback.
 */
using UnityEngine;

public class GameSoundManager : MonoBehaviour 
{

	public static GameSoundManager instance;
	public AudioClip _CrashSoud;
	
	// Use this for initialization
	void Start () 
	{
		instance = this;	
	}
	
	public void PlayCrashSound()
	{
		GameHandler.instance.PlayCrashSound(_CrashSoud);
	}
}
