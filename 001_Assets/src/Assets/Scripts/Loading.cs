/*
 * Holds a loading screen for a delay, then has the screen manager load the main menu and destroys
 * its own object.
 */
using UnityEngine;

public class Loading : GUIItemsManager
{
	/// <summary>
	/// Static, so it outlives scene loads: only the first loading screen waits the full interval,
	/// and later ones wait half a second.
	/// </summary>
	public static int loading = 0;
	public ScreenManager		_ScreenManager1;
	public float				_TimeInterval = 2.0f;
	
	private float 			mfTime;
	private bool 			FullScreenBanner;
	
	// Use this for initialization
	void Start ()
	{
		Init();
		mfTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(loading == 0)
		{
			if(Time.time - mfTime > _TimeInterval)
			{
				print("Loading 00000 " + loading);
				loading = 1;
				_ScreenManager1.LoadScreen("MainMenu");
				Destroy (gameObject);
			}
		}
		else
		{
			if(Time.time - mfTime > 0.5f)
			{
				_ScreenManager1.LoadScreen("MainMenu");
				Destroy (gameObject);
				print("Loading " + loading);
			}
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		
	}
}
