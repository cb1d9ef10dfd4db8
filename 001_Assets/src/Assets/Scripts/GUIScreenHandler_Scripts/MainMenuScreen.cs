/*
 * Main menu that picks one of three game modes, stores the choice in PlayerPrefs under GameMode,
 * and shows that mode's best and last times. Next and Previous step the mode between 1 and 3. At
 * each end they swap that arrow's textures for _alphaTexture so it looks hidden. It also starts
 * the external handler and launches play as scene index 2. It opens settings, requests the
 * leaderboard and handles the remove-ads purchase.
 */
using UnityEngine;

public class MainMenuScreen : GUIItemsManager
{
	public AudioClip _buttonPressClip;
	public GUIText _ModeText;
	public string[] _ModeName;
	public string[] _BestKeys;
	public string[] _LastPlayKeys;
	public GUIText _BestTimeText;
	public GUIText _LastPlayedText;
	
	public GUITexture _Next;
	public GUIItemButton _NextButton;
	public Texture _NextTextureNormal;
	public Texture _NextTextureHover;
	
	public GUITexture _Previous;
	public GUIItemButton _PreviousButton;
	public Texture _PreviousTextureNormal;
	public Texture _PreviousTextureHover;
	
	public Texture _alphaTexture;
	/// <summary>
	/// Mode number is 1-based; _ModeName, _BestKeys and _LastPlayKeys are indexed with
	/// mSelectedMode-1, so each needs three entries.
	/// </summary>
	int mSelectedMode = 1;
	
	public GameObject _Loading;
	public GameObject _RemoveAds,_RemoveAdsBg;
	public GameObject _LeaderBoard;
	public GameObject _LeaderBoardBg;
	
	public float _TimeInterval = 3;
	float mfTime;
	
	public GameObject _GiftShow,_GiftComplited;
	
	void Awake()
	{		
		// Sent in Awake so the external handler is initialised before this object's Start and
		// button handlers make requests.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);
	}
	// Use this for initialization
	void Start ()
	{
		mfTime = Time.time;
	
		Init();
		
		// On first launch GameMode reads as the PlayerPrefs default 0, which would index
		// _ModeName[-1]; writing 1 here avoids that.
		if(PlayerPrefs.GetInt("FirstInstall") == 0)
		{
			PlayerPrefs.SetInt("GameMode",1);
			PlayerPrefs.SetInt("FirstInstall",1);
		}
		mSelectedMode = PlayerPrefs.GetInt("GameMode");
		_ModeText.text = _ModeName[mSelectedMode-1];
		
		// Mode 3 is the last, so Next gets the alpha texture; below, mode 1 is the first, so
		// Previous does.
		if(mSelectedMode == 3)
		{
			SetNextButton(_alphaTexture, _alphaTexture);
		}
		else
		{
			SetNextButton(_NextTextureNormal, _NextTextureHover);
		}
		
		if(mSelectedMode == 1)
		{
			SetPreviousButton(_alphaTexture, _alphaTexture);
		}
		else
		{
			SetPreviousButton(_PreviousTextureNormal, _PreviousTextureHover);
		}
		
		DisplayBestAndLastScore();
		
		// A purchase stored in an earlier session keeps the ad buttons hidden.
		if(PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			RemoveAds();
		}
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
		
		if(item.name == "Play")
		{
			
			print("Play");
			Application.LoadLevel(2);
			GameHandler.instance.ButtonClickSound();
		}
		
		else if(item.name == "PlayMission")
		{
		}
		
		else if(item.name == "Next")
		{	
			
			
			// The bound is checked on the stored mode; it matches mSelectedMode because every
			// change writes both. From mode 2: mode becomes 3, Next is blanked and Previous
			// restored.
			if(PlayerPrefs.GetInt("GameMode") < 3)
			{
				GameHandler.instance.ButtonClickSound();
				mSelectedMode++;
			
				_ModeText.text = _ModeName[mSelectedMode-1];
			
				PlayerPrefs.SetInt("GameMode",mSelectedMode);
				if(mSelectedMode == 3)
				{
					SetNextButton(_alphaTexture, _alphaTexture);
				}
				else
				{
					SetNextButton(_NextTextureNormal, _NextTextureHover);
				}
			
				SetPreviousButton(_PreviousTextureNormal, _PreviousTextureHover);
			}
			DisplayBestAndLastScore();
		}
		
		else if(item.name == "Previous")
		{
			if(PlayerPrefs.GetInt("GameMode") > 1)
			{
				GameHandler.instance.ButtonClickSound();
				mSelectedMode--;
				_ModeText.text = _ModeName[mSelectedMode-1];
				
				PlayerPrefs.SetInt("GameMode",mSelectedMode);
				if(mSelectedMode == 1)
				{
					SetPreviousButton(_alphaTexture, _alphaTexture);
				}
				else
				{
					SetPreviousButton(_PreviousTextureNormal, _PreviousTextureHover);
				}
				// Stepping back from any mode always makes Next visible again.
				SetNextButton(_NextTextureNormal, _NextTextureHover);
				
			}
			DisplayBestAndLastScore();
		}
		
		else if(item.name =="B_Settings")
		{
			GameHandler.instance.ButtonClickSound();
			_screenManager.LoadScreen("SettingsScreen");
		
		}
		
		else if(item.name =="B_RemoveAds")
		{
			GameHandler.instance.ButtonClickSound();
			// Id "1" is the item that InAppPurchase matches to hide the ad buttons.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,"1",InAppPurchase);
		}
		
		else if(item.name =="B_LeaderBoard")
		{
			GameHandler.instance.ButtonClickSound();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score,string.Empty,ExternalCallBack);
		}
		
	}
	
	void SetNextButton(Texture pNormalImage, Texture pHoverImage)
	{	
		_Next.texture = pNormalImage;
		// Textures are cast to Texture2D, so assigned textures must be Texture2D or the cast
		// throws; one hover texture serves hover, selected and disabled.
		_NextButton._texNormalState = (Texture2D)pNormalImage;
		_NextButton._texHoverState = (Texture2D)pHoverImage;
		_NextButton._texSelectedState = (Texture2D)pHoverImage;
		_NextButton._texDisabledState = (Texture2D)pHoverImage;
	}
	
	void SetPreviousButton(Texture pNormalImage, Texture pHoverImage)
	{		
		_Previous.texture = pNormalImage;
		_PreviousButton._texNormalState = (Texture2D)pNormalImage;
		_PreviousButton._texHoverState = (Texture2D)pHoverImage;
		_PreviousButton._texSelectedState = (Texture2D)pHoverImage;
		_PreviousButton._texDisabledState = (Texture2D)pHoverImage;
	}
	
	void DisplayBestAndLastScore()
	{
		// A missing key reads as 0 and shows as "0.00 Sec".
		_BestTimeText.text = PlayerPrefs.GetFloat(_BestKeys[mSelectedMode-1]).ToString("f2") + " Sec";
		_LastPlayedText.text = PlayerPrefs.GetFloat(_LastPlayKeys[mSelectedMode-1]).ToString("f2") + " Sec";
	}
	
	void ExternalCallBack(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
	
	}
	
	/// <summary>
	/// Only a non-consumable with id "1" and status "true" changes state. It stores RemoveAds=1 so
	/// Start hides the buttons in later sessions, and hides them now. Any type other than the two
	/// in-app types falls to the default log.
	/// </summary>
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
    {
		Debug.Log("InAppPurchase().....Data Received..." + receivedStatus);
		
        switch(reqType)
        {
            case eEXTERNAL_REQ_TYPE.InAppConsumable:
                if(receivedStatus == "true")
                {
                    switch(requestedId)
                    {
                    case "1":
                       Debug.Log("InAppConsumable: Request 1 completed");
                       break;
                    case "2":
                        Debug.Log("InAppConsumable: Request 2 completed");
                        break;
                    case "3":
                        break;
                    }
                }
                break;
            case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                if(receivedStatus == "true")
                {
                    switch(requestedId)
                    {
                    case "1":
						Debug.Log("InAppNonConsumable: Request 1 completed");
						PlayerPrefs.SetInt("RemoveAds",1);
						RemoveAds();
						break;
                    case "2":
                        Debug.Log("InAppNonConsumable: Request 1 completed");
                        break;
                    case "3":
                        break;
                    }
                }
                break;
            default:
                Debug.Log("InAppPurchase()....Invalid received Data");
                break;
        }
    }
	
	void RemoveAds()
	{
		_RemoveAds.SetActive(false);
		_RemoveAdsBg.SetActive(false);
	}
}
