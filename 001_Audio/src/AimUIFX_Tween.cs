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
}
