/*
 * Pushes the attached rigidbody forward along its own facing at _Speed every frame.
 */
using UnityEngine;

public class GUICameraMovement : MonoBehaviour 
{
	public float _Speed;
	Transform mMyTransform;
	
	
	void Start () 
	{
			mMyTransform = transform;
	}
	
	
	void Update () 
	{
		GetComponent<Rigidbody>().velocity = mMyTransform.forward * _Speed;
	}
}
