using UnityEngine;

public class PostEntryScale : PostEntryAnimation
{
	public AnimationCurve _Curve;
	private Vector3 _Scale = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 _CurrentScale = new Vector3(0.0f, 0.0f, 0.0f);
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	public override void BeginAnimation()
	{
		mfTime = 0.0f;
		miTime = 0;
		mfRate = 1.0f / _Duration;
		
		_Scale = this.gameObject.transform.localScale;
		_CurrentScale = _Scale;
		
		mAnimationActive = true;
	}
	
	public override void PerformAnimation()
	{
		float fCurValue = _Curve.Evaluate(mfTime);
		
		_CurrentScale.x = _Scale.x * fCurValue;
		_CurrentScale.y = _Scale.y * fCurValue;
		
		this.gameObject.transform.localScale = _CurrentScale;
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
			
			if (mfTime >= 2.0f)
				mfTime -= miTime;
			
			PerformAnimation();
		}
	}
}
