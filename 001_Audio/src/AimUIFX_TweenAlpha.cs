/*
 * Fades the alpha of a UI Image between originalAlpha and targetAlpha by the factor Advance gives.
 * Update moves it each frame while playing, or other code steps it through AnimationIteration
 * while it is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class AimUIFX_TweenAlpha : AimUIFX_Tween
{
    /// <summary>
    /// Editor reset hook: picks up the Image on the same object.
    /// </summary>
    void Reset()
    {
        UIImageComponent = GetComponent<Image>();
    }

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
        // Applies the first step at once, so the image changes on this call rather than on the
        // next Update.
        AnimationIteration(0f);
    }

    public override void PauseResumeAnimation(bool pause)
    {
        canAnimate = !pause;
    }

    public override void AnimationIteration(float deltaTime)
    {
        currentChangeFactor = Advance(deltaTime, animationTime, animationCurve);
        currentAlphaChangeValue = Mathf.Lerp(originalAlpha, targetAlpha, currentChangeFactor);
        // Only the alpha changes; red, green and blue are read back and kept.
        Color color = UIImageComponent.color;
        color.a = currentAlphaChangeValue;
        UIImageComponent.color = color;
    }

    public AnimationCurve animationCurve;
    public float          animationTime;

    public float originalAlpha;
    public float targetAlpha;
    private float currentChangeFactor;
    private float currentAlphaChangeValue;
    [SerializeField]
    private Image UIImageComponent;
}
