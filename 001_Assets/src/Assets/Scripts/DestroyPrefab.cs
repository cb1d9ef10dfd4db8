using UnityEngine;

public class DestroyPrefab : MonoBehaviour
{
    public float _duration;
    private float mCurrentDuration;

	// Use this for initialization
	void Start ()
    {
        mCurrentDuration = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Destroys the object two seconds after Start, measured in scaled game time.
        if (Time.time - mCurrentDuration >= 2.0f)
            Destroy(this.gameObject);
	}
}
