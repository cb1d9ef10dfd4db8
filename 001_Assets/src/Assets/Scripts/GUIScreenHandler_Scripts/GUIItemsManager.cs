/*
 * Base for a screen. Init starts an entry phase, and after _EntryDuration seconds Update settles
 * the screen, starts every child PostEntryAnimation and calls OnEntryAnimationCompleted. Only a
 * settled screen reacts to Escape, which calls OnBackButton with the screen's own name.
 */
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entry,
	Settled
}

public class GUIItemsManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	public float _EntryDuration;
	protected eGUI_ITEMS_MANAGER_STATE meState;
	private float mfEntryStartTime;
	
	public void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entry;
		mfEntryStartTime = Time.time;
	}
	
	void Update()
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			// A duration of 0 settles the screen on the first Update after Init.
			if(Time.time - mfEntryStartTime >= _EntryDuration)
			{
				meState = eGUI_ITEMS_MANAGER_STATE.Settled;
				foreach(PostEntryAnimation lAnimation in GetComponentsInChildren<PostEntryAnimation>())
				{
					lAnimation.BeginAnimation();
				}
				OnEntryAnimationCompleted();
			}
		}
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackButton(name);
		}
	}
	
	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
	
	public virtual void OnBackButton(string pString)
	{
	}
	
	public virtual void OnEntryAnimationCompleted()
	{
	}
}
