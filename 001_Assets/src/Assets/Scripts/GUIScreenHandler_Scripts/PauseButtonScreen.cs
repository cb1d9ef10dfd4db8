/*
 * In-game pause control: the pause button or the back key pauses GameManager and loads
 * PauseScreen. On start it deactivates background full-screen ads.
 */
using UnityEngine;

public class PauseButtonScreen : GUIItemsManager
{

	public AudioClip _buttonPressClip;
	
	void Start () 
	{
		Init ();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
	}
	
	public override void OnBackButton (string pString)
	{
		GameHandler.instance.ButtonClickSound();
		GameManager.instance.OnGamePause();
		_screenManager.LoadScreen("PauseScreen");
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
		
		if(item.name == "Pause")
		{
			GameManager.instance.OnGamePause();
			GameHandler.instance.ButtonClickSound();
			_screenManager.LoadScreen("PauseScreen");
		}
	}
}
