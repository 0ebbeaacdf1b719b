using UnityEngine;

public class AimUIFX_TweenRotation_Simple : AimUIFX_Tween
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
    /// Rotation values are Vector3 angles, tweened between the two over animationTime.
    /// </summary>
    public Vector3 originalRotation;
    public Vector3 targetRotation;
    private float  currentAnimationProgress;
    private Vector3        currenTargetRotation;
}
