/*
 * Forwards a completed click on this object to the nearest GUIItemsManager among its parents.
 */
using UnityEngine;

public class GUIItem : MonoBehaviour
{
	void OnMouseUpAsButton()
	{
		GetComponentInParent<GUIItemsManager>().OnSelectedEvent(this);
	}
}
