/*
 * Slides an object from its starting local position by an offset shaped by an animation curve.
 * BeginAnimation sets up the run and Update advances it each frame. The vertical offset is scaled
 * by the screen aspect ratio relative to 0.75.
 */
using UnityEngine;

public class PostEntryMove : PostEntryAnimation
{
	public AnimationCurve _Curve;
	private float mfCurrentResolution;
	public Vector3 _MoveDifference = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 _StartPos = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 _CurrentPosition = new Vector3(0.0f, 0.0f, 0.0f);
	private float mfDefaultResolution = 0.75f;
	private float mfResMultiplier = 1.0f;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	public override void BeginAnimation()
	{
		// widthofwindow to get aspect ratio 16:9, 14:9, 5:3, 4:3
		mfCurrentResolution = (float)Screen.width / (float)Screen.height;
		// At 16:9 the ratio is about 1.78, so the multiplier is about 0.42 and the vertical offset
		// grows about 2.37 times.
		mfResMultiplier = mfDefaultResolution / mfCurrentResolution;
		
		mfTime = 0.0f;
		miTime = 0;
		mfRate = 1.0f / _Duration;
		
		_StartPos = this.gameObject.transform.localPosition;
		
		_MoveDifference.y = _MoveDifference.y / mfResMultiplier;
		_CurrentPosition = _StartPos;
		
		mAnimationActive = true;
	}
	
	public override void PerformAnimation()
	{
		float fCurValue = _Curve.Evaluate(mfTime);
		
		_CurrentPosition.x = _StartPos.x + _MoveDifference.x * fCurValue;
		_CurrentPosition.y = _StartPos.y + _MoveDifference.y * fCurValue;
		
		this.gameObject.transform.localPosition = _CurrentPosition;
	}
	
	void Update()
	{
		if(mAnimationActive)
		{
			if(_FrameRateDependant)
				mfTime = mfTime + mfRate * Time.deltaTime;
				
			else
				mfTime += mfRate * 0.02f;
			
			miTime = (int)mfTime;
			
			// Once time reaches 2, its whole part is dropped so the curve time loops back, e.g.
			// 2.1 becomes 0.1.
			if (mfTime >= 2.0f)
				mfTime -= miTime;
			
			PerformAnimation();
		}
	}
}
