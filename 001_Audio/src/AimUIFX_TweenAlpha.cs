using UnityEngine;
using UnityEngine.UI;

public class AimUIFX_TweenAlpha : AimUIFX_Tween
{
    void Reset()
    {
    }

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
    /// Alpha goes from originalAlpha to targetAlpha over animationTime seconds, shaped by
    /// animationCurve.
    /// </summary>
    public float originalAlpha;
    public float targetAlpha;
    private float currentChangeFactor;
    private float currentAlphaChangeValue;
    /// <summary>
    /// Serialized so the Image reference can be set in the editor.
    /// </summary>
    [SerializeField]
    private Image UIImageComponent;
}
