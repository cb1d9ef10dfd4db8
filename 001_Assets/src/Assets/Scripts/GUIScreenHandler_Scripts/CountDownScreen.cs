/*
 * One step of a chained countdown: after its entry animation it loads the screen named in
 * _OnFinishLoadScreen and plays its clip, and the GO step resumes a paused game and marks it
 * running.
 */
using UnityEngine;

public class CountDownScreen : GUIItemsManager
{
	public enum eCountDown
	{
		THREE,
		TWO,
		ONE,
		GO
	}
	
	public eCountDown _CountDown;
	public string _OnFinishLoadScreen;
	public float _DisplayDuration;
	public AudioClip _CountDownClip;
	
	void Start () 
	{		
		Init();
	}

	public override void OnEntryAnimationCompleted()
	{
		_screenManager.LoadScreen(_OnFinishLoadScreen);
		
		if(_CountDown == eCountDown.GO)
		{
			if(GameManager.instance._gameState == GameManager.eGameState.PAUSED)
			{
				GameManager.instance.OnGameResume();
			}
			GameManager.instance.OnGameStart();
		}

		GameHandler.instance.CountDownSounds(_CountDownClip);
	}
	
}
