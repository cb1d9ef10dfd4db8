/*
 * Times the run while GameManager is RUNNING and shows elapsed and best time. At game over it
 * stores the last time, updates the per-mode best and submits the score in milliseconds. It then
 * turns play time into coins and picks the Continue or game-over screen by comparing the coin
 * total with ContinueManager's restart price. Init resets the elapsed time for a restart.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour 
{
	public TextMesh _timerText;
	/// <summary>
	/// Elapsed run time in seconds; only Init resets it, so a paid continue keeps counting from
	/// where it stopped.
	/// </summary>
	float mTime;
	int mGameMode;
	float mBestTime;
	public TextMesh _bestTimeText;
	float mfScoreInMiliSeconds;
	double test;		
	public TextMesh _TotalCoinsText,_TotalCoinLabel;
	public int _TotalCoins;
	public ScreenManager _screenManager;
	
	public enum eGiftiz
	{
		None,
		Giftiz,
		GiftizCoin
	}
	public eGiftiz _eGiftiz;
	
	int mi_DecreseValue;
	/// <summary>
	/// Play time since the last game over, used for coins; reset in OnGameOver so a continued run
	/// earns coins only for its new stretch.
	/// </summary>
	float mfTime;
	bool mbGifty;
	
	int CoinsAtThatTime;
	
	void Start () 
	{
		mGameMode = PlayerPrefs.GetInt("GameMode");
		
		if(mGameMode == 1)
		{
			mBestTime = PlayerPrefs.GetFloat("Un_Easy_Best");	
		}
		else if(mGameMode == 2)
		{
			mBestTime = PlayerPrefs.GetFloat("Un_Medium_Best");
		}
		else if(mGameMode == 3)
		{
			mBestTime = PlayerPrefs.GetFloat("Un_Hard_Best");
		}
		
		_bestTimeText.text = mBestTime.ToString("f2") + "  Sec";
		
		// StartMission values other than 0 and 1 leave _eGiftiz unchanged.
		switch(PlayerPrefs.GetInt("StartMission"))
		{
		case 0 : 
			_eGiftiz = eGiftiz.None;
			break;
			
		case 1:
			_eGiftiz = eGiftiz.Giftiz;
			break;
		}
	}
	
	void Update () 
	{
		
		if(GameManager.instance._gameState == GameManager.eGameState.RUNNING)
		{
			mTime += Time.deltaTime;
			mfTime += Time.deltaTime;
		}
		_timerText.text = mTime.ToString("f2") + "  Sec";
	}
	
	public void OnGameOver()
	{
		mfScoreInMiliSeconds = mTime * 1000;
		
		if(mGameMode == 1)
		{	
			
			PlayerPrefs.SetFloat("Un_Easy_Last",mTime);
		
			if(mBestTime < mTime)
			{
				PlayerPrefs.SetFloat("Un_Easy_Best",mTime);
				_bestTimeText.text = mTime.ToString("f2") + "Sec";
			}
			
			// Score id joins mode and whole milliseconds with an underscore: 12.5 s in mode 1
			// sends "1_12500".
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,"1_" + ((int)mfScoreInMiliSeconds) + string.Empty,null);
		}
		
		else if(mGameMode == 2)
		{
			PlayerPrefs.SetFloat("Un_Medium_Last",mTime);
			
			if(mBestTime < mTime)
			{
				
				PlayerPrefs.SetFloat("Un_Medium_Best",mTime);
				_bestTimeText.text = mTime.ToString("f2") + "Sec";
			}
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,"2_" + ((int)mfScoreInMiliSeconds) + string.Empty,null);
			print(mfScoreInMiliSeconds);
			
		}
		
		else if(mGameMode == 3)
		{
			PlayerPrefs.SetFloat("Un_Hard_Last",mTime);
			
			if(mBestTime < mTime)
			{
				PlayerPrefs.SetFloat("Un_Hard_Best",mTime);
				_bestTimeText.text = mTime.ToString("f2") + "Sec";
				print(mfScoreInMiliSeconds);
			}
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,"3_" + ((int)mfScoreInMiliSeconds) + string.Empty,null);
			print(mfScoreInMiliSeconds);
		}
		
		ScoringTextEnableDisable(true);
		
		// The cast binds before the division, so coins are whole seconds divided by five, rounded
		// down: 23.7 s gives 23/5 = 4 coins.
		CoinsAtThatTime = (int)mfTime/5;
		
		_TotalCoins = CoinsAtThatTime + PlayerPrefs.GetInt("TotalCoins");
		ContinueManager.instance._TotalCoin = _TotalCoins;
		_TotalCoinsText.text = CoinsAtThatTime + "  Coins"; 
		
		
		PlayerPrefs.SetInt("TotalCoins",_TotalCoins);
		
		// The 10-coin bonus for a 30-second run applies only in mode 1 with StartMission 0, and
		// the coin text still shows only the earned coins.
		if(mTime >= 30)
		{
			if(PlayerPrefs.GetInt("StartMission") == 0 && mGameMode == 1)
			{
				_TotalCoins = _TotalCoins + 10;
				ContinueManager.instance._TotalCoin = _TotalCoins;
				_TotalCoinsText.text = CoinsAtThatTime + "  Coins"; 
				PlayerPrefs.SetInt("TotalCoins",_TotalCoins);
			}
		}
		
		// With 12 coins and a price of 10, Continue is shown.
		if(ContinueManager.instance._TotalCoin >= ContinueManager.instance._RestartCoin)
		{
			_screenManager.LoadScreen("Continue");	
			mfTime = 0;
		}
		else
		{
			mfTime = 0;
			_screenManager.LoadScreen("GameOverScreen");
		}
		
		RatingPopUp();
		print((double)mfScoreInMiliSeconds);
	}
	
	public void Init()
	{
		ScoringTextEnableDisable(false);
		
		mGameMode = PlayerPrefs.GetInt("GameMode");
		mTime = 0; 
		_bestTimeText.text = mTime.ToString("f2");
		if(mGameMode == 1)
		{
			mBestTime = PlayerPrefs.GetFloat("Un_Easy_Best");	
		}
		else if(mGameMode == 2)
		{
			mBestTime = PlayerPrefs.GetFloat("Un_Medium_Best");
		}
		else if(mGameMode == 3)
		{
			mBestTime = PlayerPrefs.GetFloat("Un_Hard_Best");
		}
		
		_bestTimeText.text = mBestTime.ToString("f2") + "  Sec";
		
	}
	
	void RatingPopUp()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
	}
	
	public void ScoringTextEnableDisable(bool pbEnable)
	{
		if(!pbEnable)
		{
			_TotalCoinLabel.GetComponent<Renderer>().enabled = false;
			_TotalCoinsText.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			_TotalCoinLabel.GetComponent<Renderer>().enabled = true;
			_TotalCoinsText.GetComponent<Renderer>().enabled = true;
		}
	}
}
