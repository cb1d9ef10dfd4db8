/*
 * Pools one instance of each obstacle prefab for the stored game mode and hands them out to the
 * two tracks. Start instantiates them far off at z=-1000 into _targetList. Loading a track returns
 * that track's current set to the pool, draws a random one, moves it to the creation point and
 * removes it from the pool. The last collided obstacle root is kept so a restart can park it back
 * at z=-1000.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]

public class LevelData
{
	public string _Name;
	public GameObject _ObstacleToLoad;
}

public class ObstacleCreationManager : MonoBehaviour 
{
	public LevelData[] _EasyMode;
	public LevelData[] _MediumMode;
	public LevelData[] _HardMode;
	public LevelData[] mSelectedMode;
	
	public enum eModes
	{
		EASY = 0,
		MEDIUM,
		HARD
	}
	
	public eModes _GameMode;
	
	public GameObject mLoaded_1st_TrackObstacles,mLoaded_2nd_TrackObstacle;
	public List<GameObject> _targetList;
	public GameObject[] _BgSound;
	
	private GameObject mgBgSound;
	private GameObject mHittedObstacleRoot;
	
	void Start()
	{
		// Modes 1, 2 and 3 select easy, medium and hard; any other value keeps mSelectedMode as
		// serialized.
		if ( PlayerPrefs.GetInt("GameMode") == 1)
		{
			mSelectedMode = _EasyMode;
		} 
		else if ( PlayerPrefs.GetInt("GameMode") == 2)
		{
			mSelectedMode = _MediumMode;
		}
		else if ( PlayerPrefs.GetInt("GameMode") == 3)
		{
			mSelectedMode = _HardMode;
		}
		
		for(int i = 0; i < mSelectedMode.Length; i++)
		{
			GameObject lTemp = (GameObject)Instantiate(mSelectedMode[i]._ObstacleToLoad,new Vector3(0.0f,0.0f,-1000.0f),Quaternion.identity);
			_targetList.Add(lTemp);
		}
		CheckSfxOnOrOff();
	}
	
	public void LoadFirstTrackObstacles(Vector3 pCreationPoint)
	{	
		if(mLoaded_1st_TrackObstacles != null)
		{
			// Returning the old set before drawing lets a track draw its own set again; an empty
			// pool makes the index below throw.
			_targetList.Add(mLoaded_1st_TrackObstacles);
		}
	
		int lRandomValue = Random.Range(0, _targetList.Count);
		mLoaded_1st_TrackObstacles = _targetList[lRandomValue];
		mLoaded_1st_TrackObstacles.transform.position = pCreationPoint;
		_targetList.Remove(mLoaded_1st_TrackObstacles);
	}
	
	public void LoadSecondTrackObstacles(Vector3 pCreationPoint)
	{		
		if(mLoaded_2nd_TrackObstacle != null)
		{
			_targetList.Add(mLoaded_2nd_TrackObstacle);
		}
		
		int lRandomValue = Random.Range(0, _targetList.Count);
		mLoaded_2nd_TrackObstacle = _targetList[lRandomValue];
		mLoaded_2nd_TrackObstacle.transform.position = pCreationPoint;
		_targetList.Remove(mLoaded_2nd_TrackObstacle);
	}
	
	public void OnRestartShiftObstacle()
	{
		// Needs OnCollisionSetGameObject to have been called first to set the root.
		mHittedObstacleRoot.transform.position = new Vector3(0.0f,0.0f,-1000.0f);
	}
	
	public void OnCollisionSetGameObject(GameObject pColliderRootParent)
	{
		mHittedObstacleRoot = pColliderRootParent;	
	}
	
	public void CheckSfxOnOrOff()
	{
		if( PlayerPrefs.GetInt("DG_Un_Sound")==1)
		{
			
		}
	}
}
