using UnityEngine;

public class AimUIFX_TweenPosition_Simple : AimUIFX_Tween
{
    void Start()
    {
    }

    void Update()
    {
    }

    public override void PlayAnimation()
    {
    }

    public override void PauseResumeAnimation(bool pause)
    {
    }

    public override void AnimationIteration(float deltaTime)
    {
    }

    public AnimationCurve animationCurve;
    public float          animationTime;

    /// <summary>
    /// Moves between the two positions over animationTime seconds, shaped by animationCurve.
    /// </summary>
    public Vector3 originalPosition;
    public Vector3 targetPosition;
    private float  currentAnimationProgress;
    private Vector3        currenTargetPosition;
}
