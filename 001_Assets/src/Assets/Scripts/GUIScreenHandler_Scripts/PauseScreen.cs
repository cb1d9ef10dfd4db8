/*
 * Pause menu: once the screen is settled, Escape or the Resume item plays the click sound and
 * loads CountDown_3, so play resumes through the countdown.
 */
using UnityEngine;

public class PauseScreen : GUIItemsManager
{
	void Start()
	{
		Init();
	}
	
	public override void OnBackButton(string pString)
	{
		GameHandler.instance.ButtonClickSound();
		_screenManager.LoadScreen("CountDown_3");
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
		
		if(item.name == "Resume")
		{
			OnBackButton(item.name);
		}
	}
}
