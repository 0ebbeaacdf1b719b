/*
 * Moves animationTarget's local position from originalPosition toward targetPosition by the factor
 * Advance gives, each frame while playing or when stepped from outside.
 */
using UnityEngine;

public class AimUIFX_TweenPosition_Simple : AimUIFX_Tween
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
        // Sets the position on this call instead of waiting for Update.
        AnimationIteration(0f);
    }

    public override void PauseResumeAnimation(bool pause)
    {
        canAnimate = !pause;
    }

    public override void AnimationIteration(float deltaTime)
    {
        currentAnimationProgress = Advance(deltaTime, animationTime, animationCurve);
        // Unclamped: a factor of 1.2 from (0,0,0) to (10,0,0) gives (12,0,0), so a curve outside
        // 0..1 overshoots.
        currentTargetPosition = originalPosition + (targetPosition - originalPosition) * currentAnimationProgress;
        animationTarget.localPosition = currentTargetPosition;
    }

    public AnimationCurve animationCurve;
    public float          animationTime;

    public Vector3 originalPosition;
    public Vector3 targetPosition;
    private float  currentAnimationProgress;
    private Vector3        currentTargetPosition;
}
