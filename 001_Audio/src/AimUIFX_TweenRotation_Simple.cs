/*
 * Turns animationTarget's local Euler angles from originalRotation toward targetRotation by the
 * factor Advance gives, each frame while playing or when stepped from outside.
 */
using UnityEngine;

public class AimUIFX_TweenRotation_Simple : AimUIFX_Tween
{
    void Start()
    {
        if (playOnAwake)
        {
            PlayAnimation();
        }
    }

    void Update()
    {
        if (canAnimate)
        {
            AnimationIteration(Time.deltaTime);
        }
    }

    public override void PlayAnimation()
    {
        currentTime = 0f;
        canAnimate = true;
        AnimationIteration(0f);
    }

    public override void PauseResumeAnimation(bool pause)
    {
        canAnimate = !pause;
    }

    public override void AnimationIteration(float deltaTime)
    {
        currentAnimationProgress = Advance(deltaTime, animationTime, animationCurve);
        // Each axis is blended on its own and unclamped: from 0 to 350 on y, a factor of 0.5 gives
        // 175, the long way round rather than through -10.
        currentTargetRotation = originalRotation + (targetRotation - originalRotation) * currentAnimationProgress;
        animationTarget.localEulerAngles = currentTargetRotation;
    }

    public AnimationCurve animationCurve;
    public float          animationTime;

    public Vector3 originalRotation;
    public Vector3 targetRotation;
    private float  currentAnimationProgress;
    private Vector3        currentTargetRotation;
}
