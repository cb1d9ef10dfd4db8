/*
 * Launches the assigned rigidbody once at start with velocity equal to direction times force.
 */
using UnityEngine;

public class RagDollEffect : MonoBehaviour
{
	public Rigidbody _player;
	public Vector3 _direction = new Vector3(0, 1, 1);
	public float _force = 5;
	
	
	// Use this for initialization
	void Start ()
	{
		_player.velocity = _direction * _force;
	}
}
