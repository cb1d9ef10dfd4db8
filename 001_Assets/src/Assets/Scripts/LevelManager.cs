/*
 * Two track segments leapfrog each other: shifting one moves it to the other's creation point. In
 * scene index 2 it also has ObstacleCreationManager place a random obstacle set at that track's
 * own creation point. Start seeds default control, sound, music and accelerometer settings on
 * first run. One AI object can be spawned per track, replacing the previous one.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour 
{
	public GameObject[] _obstacles;
	private Vector3 mCreationPosition;
	public Transform _firstTrack,_secondTrack;
	public Transform _firstTrackCreationPoint,_secondTrackCreationPoint;
	public Transform[] _creationPoints;
	public GameObject _Ai;
	private GameObject mLoadedAI_FirstTrack,mLoadedAI_SecondTrack;
	public ObstacleCreationManager _ObstacleCreationManager;
	
	void Start () 
	{	
		
		// In scene 2 the second track gets obstacles up front; the first track is filled only when
		// shifted.
		if(Application.loadedLevel == 2)
		{
			_ObstacleCreationManager.LoadSecondTrackObstacles(_secondTrackCreationPoint.position);
		}
		
		if( PlayerPrefs.GetInt("FirstTimeSettingsLoad") == 0)
		{
			PlayerPrefs.SetString("DG_Controls","Touch");
			
			PlayerPrefs.SetInt("DG_Un_Sound",1);
			PlayerPrefs.SetInt("DG_Un_Music",1);
			PlayerPrefs.SetFloat("AcceSliderValue",5);
			
			PlayerPrefs.SetInt("FirstTimeSettingsLoad",1);
		}
	}
	
	void Awake()
	{
	}
	
	public void CreateObstaclesOnFirstTrack(Transform pCreationPointSet)
	{
		// Destroying the earlier AI first keeps at most one per track; the new one spawns at the
		// set's position with the prefab's rotation.
		if( mLoadedAI_FirstTrack != null)
		{
			Destroy(mLoadedAI_FirstTrack);
		}
		
		int index = Random.Range(0, pCreationPointSet.childCount);
		
		mLoadedAI_FirstTrack = (GameObject)Instantiate(_Ai,pCreationPointSet.position,_Ai.transform.rotation);
	}
	
	public void CreateObstaclesOnSecondTrack(Transform pCreationPointSet)
	{
		if( mLoadedAI_SecondTrack != null)
		{
			Destroy(mLoadedAI_SecondTrack);
		}
		
		int index = Random.Range(0, pCreationPointSet.childCount);
		
		mLoadedAI_SecondTrack = (GameObject)Instantiate(_Ai,pCreationPointSet.position,_Ai.transform.rotation);
	}
	
	public void ShiftFirstTrack()
	{
		_firstTrack.position = _secondTrackCreationPoint.position;
		if(Application.loadedLevel == 2)
		{
			_ObstacleCreationManager.LoadFirstTrackObstacles(_firstTrackCreationPoint.position);
		}
	}
	
	public void ShiftSecondTrack()
	{
		_secondTrack.position = _firstTrackCreationPoint.position;
		if(Application.loadedLevel == 2)
		{
			_ObstacleCreationManager.LoadSecondTrackObstacles(_secondTrackCreationPoint.position);
		}
	}
}
