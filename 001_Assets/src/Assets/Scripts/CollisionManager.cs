/*
 * Handles the player's contacts. Hitting an Obstacle-tagged object while the game runs ends the
 * game, and entering either track-end trigger tells LevelManager to shift that track. Start
 * records the starting position so that ResetCubePosition can put the player back there with zero
 * velocity.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour
{
	public LevelManager _LevelManager;
	public StatsManager _StatsManager;
	public Collider _FirstTrackEnd;
	public Collider _SecondTrackEnd;
	private Vector3 mStartPosition;
	
	void Start()
	{
		mStartPosition = transform.position;
	}
	
	void OnCollisionEnter(Collision pCollision)
	{
		if(GameManager.instance._gameState != GameManager.eGameState.RUNNING || pCollision.gameObject.tag != "Obstacle") return;
		
		// The state changes before the calls below, so any later contact returns at the guard
		// above and the game-over steps run once per run.
		GameManager.instance._gameState = GameManager.eGameState.GAMEOVER;
		_LevelManager._ObstacleCreationManager.OnCollisionSetGameObject(pCollision.transform.root.gameObject);
		SpecialEffectsManager.instance.PlayerDeadEffects(transform.position, pCollision.gameObject);
		GameSoundManager.instance.PlayCrashSound();
		_StatsManager.OnGameOver();
		GameManager.instance.OnGameOver();
	}
	
	void OnTriggerEnter(Collider pOther)
	{
		if(pOther == _FirstTrackEnd)
		{
			_LevelManager.ShiftFirstTrack();
		}
		else if(pOther == _SecondTrackEnd)
		{
			_LevelManager.ShiftSecondTrack();
		}
	}
	
	public void ResetCubePosition()
	{
		transform.position = mStartPosition;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
