/*
 * Blends a UI Image's whole colour from originalColor to targetColor by the factor Advance gives,
 * each frame while playing or when stepped from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class AimUIFX_TweenColor : AimUIFX_Tween
{
    void Start()
    {
        // Fetched before PlayAnimation, which writes to it at once; the Image must sit on the same
        // object.
        UIImageComponent = GetComponent<Image>();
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
        currentChangeFactor = Advance(deltaTime, animationTime, animationCurve);
        // Color.Lerp clamps the factor to 0..1, so a curve that goes past 1 stays at targetColor.
        currentColorChangeValue = Color.Lerp(originalColor, targetColor, currentChangeFactor);
        UIImageComponent.color = currentColorChangeValue;
    }

    public AnimationCurve animationCurve;
    public float          animationTime;

    public Color originalColor;
    public Color targetColor;
    float        currentChangeFactor;
    Color        currentColorChangeValue;
    Image        UIImageComponent;
}
