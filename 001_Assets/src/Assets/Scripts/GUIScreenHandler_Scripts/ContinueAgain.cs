/*
 * Offers a paid continue after a lost run. The price lives on ContinueManager.instance as start
 * price times multiplier. It is recomputed on start and after each purchase, and shown with the
 * stored coin total. Yes deducts the price and restarts from the countdown with the hit obstacle
 * cleared and the player reset. No goes to the game-over screen.
 */
using UnityEngine;

public class ContinueAgain : GUIItemsManager
{

	public int _RestartCoin;
	public int _RestartCoinStart = 10;
	public int _CoinMultiplyer = 1;
	public GUIText _CoinNeededForContinue;
	public GUIText _TotalCoins;
	public AudioClip _buttonPressClip;
	public ObstacleCreationManager _obstacleCreationManager;
	public CollisionManager _CollisionManager;
	public StatsManager _StatsManager;
	
	
	void Start () 
	{
		Init();
		
		InitToContinueFromMain();
		
		_obstacleCreationManager = GameObject.Find("/GameManager/LevelManager").GetComponent<ObstacleCreationManager>();
		_CollisionManager = GameObject.Find("Player").GetComponent<CollisionManager>();
		_StatsManager = GameObject.Find("/GameManager/StatsManager").GetComponent<StatsManager>();
	}
	
	public override void OnBackButton(string pString)
	{
		GameHandler.instance.ButtonClickSound();
		Application.LoadLevel(1);
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
		
		if(item.name == "YesBg")
		{
			// The total is not rechecked here; screens load Continue only when ContinueManager's
			// total covers the price.
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-ContinueManager.instance._RestartCoin);
			// Doubling before the recompute raises the next price: with a start of 10, successive
			// continues cost 10, 20, 40.
			ContinueManager.instance._CoinMultiplyer*=2;
			InitToContinueFromMain();
			_obstacleCreationManager.OnRestartShiftObstacle();
			_screenManager.LoadScreen("CountDown_3");
			GameHandler.instance.ButtonClickSound();
			_CollisionManager.ResetCubePosition();
			_StatsManager.ScoringTextEnableDisable(false);
		}
		if(item.name == "NoBg")
		{
			GameHandler.instance.ButtonClickSound();
			_screenManager.LoadScreen("GameOverScreen");
		}
	}
	
	private void InitToContinueFromMain()
	{
		ContinueManager.instance._RestartCoin = ContinueManager.instance._RestartCoinStart * ContinueManager.instance._CoinMultiplyer;
		_CoinNeededForContinue.text = ContinueManager.instance._RestartCoin.ToString();
		_TotalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
	}
	
}
