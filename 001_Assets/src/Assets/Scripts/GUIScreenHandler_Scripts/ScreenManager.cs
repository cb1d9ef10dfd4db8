/*
 * Shows one screen at a time: LoadScreen destroys the current copy and instantiates the template
 * in _Screens whose name matches, giving it a reference back to this manager.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour
{
	public GameObject[] _Screens;
	public string _StartScreen;
	private GameObject mgCurrentScreen;
	
	void Start()
	{
		if(_StartScreen != string.Empty)
		{
			LoadScreen(_StartScreen);
		}
	}
	
	public void LoadScreen(string pScreenName)
	{
		if(mgCurrentScreen != null)
		{
			Destroy(mgCurrentScreen);
		}
		
		// An unknown name leaves no screen shown, because the old screen is already destroyed.
		foreach(GameObject lScreen in _Screens)
		{
			if(lScreen.name == pScreenName)
			{
				mgCurrentScreen = (GameObject)Instantiate(lScreen);
				mgCurrentScreen.GetComponent<GUIItemsManager>()._screenManager = this;
			}
		}
	}
}
