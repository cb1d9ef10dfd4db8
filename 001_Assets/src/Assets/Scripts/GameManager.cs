/*
 * Scene singleton holding the game state and routing pause, resume, start and game over to
 * Controls and the screen manager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public enum eGameState
	{
		NOT_STARTED,
		PAUSED,
		RUNNING,
		GAMEOVER,
		READY_TO_START
	}
	
	public eGameState _gameState;
	public static GameManager instance;
	public Controls _controls;
	public ScreenManager _screenManager;
	public bool _FirstPage;
	
	void Start()
	{
		// instance is null until this Start has run.
		instance = this;
		// The stored music choice is applied only after a first load; the first run leaves music
		// alone and then sets FirstTimeLoad.
		if( PlayerPrefs.GetInt("FirstTimeLoad") == 0)
		{
			
		}
		else
		{
			if ( PlayerPrefs.GetInt("DG_Un_Music") == 0)
			{
				GameHandler.instance.MusicOff();
			}
			else if(PlayerPrefs.GetInt("DG_Un_Music") == 1)
			{
				GameHandler.instance.MusicON();
			}
		}
		
		PlayerPrefs.SetInt("FirstTimeLoad",1);
		if(_FirstPage)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		}
	}
	
	public void OnGameOver()
	{
		_controls.OnGameOver();
		
		// Continue is offered when the coin total covers the current continue price; otherwise
		// game over.
		if(ContinueManager.instance._TotalCoin >= ContinueManager.instance._RestartCoin)
		{
			_screenManager.LoadScreen("Continue");
			return;
		}
		
		_screenManager.LoadScreen("GameOverScreen");
	}
	
	public void OnGamePause()
	{
		_gameState = eGameState.PAUSED;
		_controls.OnGamePause();
	}
	
	public void OnGameResume()
	{
		_controls.OnGameResume();
	}
	
	public void OnGameStart()
	{
		_gameState = eGameState.RUNNING;
	}
	
	public void OnCountDownStart()
	{
		_gameState = eGameState.NOT_STARTED;
	}
}
