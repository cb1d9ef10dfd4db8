/*
 * Game-over screen offering restart, home and settings. On start it sets the external handler's
 * background full-screen ads to Activate and shows the stored coin total.
 */
using UnityEngine;

public class GameOverScreen : GUIItemsManager
{

	public AudioClip _buttonPressClip;
	public ObstacleCreationManager _obstacleCreationManager;
	public CollisionManager _CollisionManager;
	public StatsManager _StatsManager;
	public GameObject _Loading;
	public GUIText _TotalCoins;
	
	void Start()
	{
		Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		_obstacleCreationManager = GameObject.Find("/GameManager/LevelManager").GetComponent<ObstacleCreationManager>();
		_CollisionManager = GameObject.Find("Player").GetComponent<CollisionManager>();
		_StatsManager = GameObject.Find("/GameManager/StatsManager").GetComponent<StatsManager>();
		
		_TotalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
	}
	public override void OnBackButton(string pString)
	{
		GameHandler.instance.ButtonClickSound();

		// Back requests a full-screen ad with id "3", then returns to scene index 1.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
		Application.LoadLevel(1);
	}
	
	
	public override void OnEntryAnimationCompleted()
	{
		
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
		
		if(item.name == "Restart")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
			// Restart rebuilds the run in place without reloading the scene. The hit obstacle is
			// parked away, the player reset and stats reinitialised. The continue price and
			// multiplier go back to their starting values, so the next game over starts at the
			// base cost.
			_obstacleCreationManager.OnRestartShiftObstacle();
			_screenManager.LoadScreen("CountDown_3");
			_CollisionManager.ResetCubePosition();
			_StatsManager.Init();
			ContinueManager.instance._RestartCoin = ContinueManager.instance._RestartCoinStart;
			ContinueManager.instance._CoinMultiplyer = 1;
		}
		
		else if(item.name == "Home")
		{	
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
			Application.LoadLevel(1);		
			Instantiate(_Loading);
		}
		
		else if(item.name == "Option")
		{
			_screenManager.LoadScreen("SettingsScreenFromGamePage");
		}
		
		// Plays the click for any item, matched or not, once the state check has passed.
		GameHandler.instance.ButtonClickSound();
	}
}
