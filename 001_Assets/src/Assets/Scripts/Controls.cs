/*
 * Drives the player's Rigidbody. While the game is RUNNING, each Update sets a forward velocity,
 * plus a sideways one while the mouse is held. In any other state it zeroes the velocity.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{
	public float _ForwardSpeed = 10;
	public float _SideSpeed = 5;
	
	void Update()
	{
		if(GameManager.instance._gameState == GameManager.eGameState.RUNNING)
		{
			Move();
		}
		else
		{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
	}
	
	void Move()
	{
		Vector3 lVelocity = transform.forward * _ForwardSpeed;
		if(Input.GetMouseButton(0))
		{
			// A press left of the screen's middle steers left: with a width of 1280, x 320 gives
			// -_SideSpeed and x 960 gives +_SideSpeed.
			lVelocity.x = Input.mousePosition.x < Screen.width / 2 ? -_SideSpeed : _SideSpeed;
		}
		GetComponent<Rigidbody>().velocity = lVelocity;
	}
	
	public void OnGameOver()
	{
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
	
	public void OnGamePause()
	{
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
	
	public void OnGameResume()
	{
		Move();
	}
}
