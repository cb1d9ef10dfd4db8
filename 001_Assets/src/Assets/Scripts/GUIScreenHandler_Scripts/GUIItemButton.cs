/*
 * Shows the selected texture while the mouse is pressed and the normal texture on release, while
 * GUIItem still reports the click to the screen.
 */
using UnityEngine;

public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texHoverState;
	public Texture2D _texSelectedState;
	public Texture2D _texDisabledState;
	
	void OnMouseDown()
	{
		GetComponent<GUITexture>().texture = _texSelectedState;
	}
	
	void OnMouseUp()
	{
		GetComponent<GUITexture>().texture = _texNormalState;
	}
}
