/*
 * Abstract base for the animations that GUIItemsManager starts through BeginAnimation once a
 * screen settles; subclasses supply both methods.
 */
using UnityEngine;

public abstract class PostEntryAnimation : MonoBehaviour
{
	public float _Duration = 1.0f;
	public bool _FrameRateDependant;
	protected float mfTime;
	protected int miTime;
	protected float mfRate;
	protected bool mAnimationActive;
	
	public abstract void BeginAnimation();
	
	public abstract void PerformAnimation();
}
