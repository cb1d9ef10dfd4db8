/*
 * Settings page. The Music and Sound items flip their PlayerPrefs flags between 0 and 1, and Music
 * also starts or stops GameHandler's music. The labels are then refreshed to On or Off. Back, or
 * Escape once the screen is settled, returns to _BackScreen.
 */
using UnityEngine;

public class SettingsScreen : GUIItemsManager
{
	public GUIText _MusicText;
	public GUIText _SoundText;
	public string _BackScreen;
	
	void Start()
	{
		Init();
		ShowSettings();
	}
	
	public override void OnBackButton(string pString)
	{
		GameHandler.instance.ButtonClickSound();
		_screenManager.LoadScreen(_BackScreen);
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
		
		if(item.name == "Music")
		{
			// 1 - value toggles the flag: an unset key reads 0 and becomes 1. The labels show On
			// only for the value 1.
			PlayerPrefs.SetInt("DG_Un_Music", 1 - PlayerPrefs.GetInt("DG_Un_Music"));
			if(PlayerPrefs.GetInt("DG_Un_Music") == 0)
			{
				GameHandler.instance.MusicOff();
			}
			else
			{
				GameHandler.instance.MusicON();
			}
		}
		else if(item.name == "Sound")
		{
			PlayerPrefs.SetInt("DG_Un_Sound", 1 - PlayerPrefs.GetInt("DG_Un_Sound"));
		}
		else if(item.name == "Back")
		{
			OnBackButton(item.name);
			return;
		}
		
		GameHandler.instance.ButtonClickSound();
		ShowSettings();
	}
	
	void ShowSettings()
	{
		_MusicText.text = PlayerPrefs.GetInt("DG_Un_Music") == 1 ? "On" : "Off";
		_SoundText.text = PlayerPrefs.GetInt("DG_Un_Sound") == 1 ? "On" : "Off";
	}
}
