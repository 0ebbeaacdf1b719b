using UnityEngine;

// Token: 0x02000010 RID: 16
public abstract class AimUIFX_Tween : MonoBehaviour
{
	// Token: 0x0600002F RID: 47
	public abstract void AnimationIteration(float deltaTime);

	// Token: 0x06000030 RID: 48
	public abstract void PauseResumeAnimation(bool pause);

	// Token: 0x0600002E RID: 46
	public abstract void PlayAnimation();

	// Token: 0x0400002D RID: 45
	public RectTransform animationTarget;

	// Token: 0x0400002E RID: 46
	public bool loop;

	// Token: 0x0400002F RID: 47
	public bool singleAnimation;

	// Token: 0x04000030 RID: 48
	public bool playOnAwake;

	// Token: 0x04000031 RID: 49
	protected bool canAnimate;

	// Token: 0x04000032 RID: 50
	protected float currentTime;

	/// <summary>
	/// Whether the tween runs from target back to original, and whether its curve shapes the run
	/// (false: a straight line).
	/// </summary>
	protected bool backward;

	protected bool distorsion = true;

	public delegate void OnAnimationDone();

	/// <summary>
	/// Raised when a tween that does not loop reaches its end.
	/// </summary>
	public OnAnimationDone onAnimationDone;

	public enum AnimMode
	{
		Vector3
	}

	/// <summary>
	/// The kind of value the tween moves, the object it acts on and the one that started it.
	/// </summary>
	public AnimMode AnimationMode;

	public GameObject AffectedObject;

	public Object CallingObject;

	public void Play()
	{
		PlayAnimation();
	}

	/// <summary>
	/// Stops the run; the next one goes the other way from its start.
	/// </summary>
	public void StopAndReverse()
	{
		canAnimate = false;
		currentTime = 0f;
		backward = !backward;
	}

	public void PlayForward(bool distorsionWhenAppearing)
	{
		backward = false;
		distorsion = distorsionWhenAppearing;
		PlayAnimation();
	}

	public void PlayBackward(bool distorsionWhenAppearing)
	{
		backward = true;
		distorsion = distorsionWhenAppearing;
		PlayAnimation();
	}

	/// <summary>
	/// Moves the clock on and answers how far the value is from original (0) to target (1); at the
	/// end a looping tween starts again, any other stops.
	/// </summary>
	protected float Advance(float deltaTime, float animationTime, AnimationCurve animationCurve)
	{
		currentTime += deltaTime;
		float progress = animationTime > 0f ? Mathf.Clamp01(currentTime / animationTime) : 1f;
		if (progress >= 1f)
		{
			if (loop)
			{
				currentTime = 0f;
			}
			else
			{
				canAnimate = false;
				if (onAnimationDone != null)
				{
					onAnimationDone();
				}
			}
		}
		if (backward)
		{
			progress = 1f - progress;
		}
		return (distorsion && animationCurve != null && animationCurve.length > 0) ? animationCurve.Evaluate(progress) : progress;
	}
}
