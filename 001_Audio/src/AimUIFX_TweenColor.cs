using UnityEngine;
using UnityEngine.UI;

public class AimUIFX_TweenColor : AimUIFX_Tween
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
    /// Colour goes from originalColor to targetColor over animationTime, shaped by animationCurve.
    /// </summary>
    public Color originalColor;
    public Color targetColor;
    float        currentChangeFactor;
    Color        currentColorChangeValue;
    /// <summary>
    /// The Image is not serialized, so it cannot be set in the editor.
    /// </summary>
    Image        UIImageComponent;
}
