using UnityEngine;

public class AimUIFX_ComplexTween : MonoBehaviour
{
    void Start()
    {
        if (playOnAwake)
        {
            PlayAnimation();
        }
    }

    /// <summary>
    /// Starts every tween of fx_Array and takes over their clock, so they move together, each
    /// step driven from here.
    /// </summary>
    public void    PlayAnimation()
    {
        foreach (AimUIFX_Tween fx in fx_Array)
        {
            fx.PlayAnimation();
            fx.PauseResumeAnimation(true);
        }
        canAnimate = true;
    }

    public void    PauseResumeAnimation(bool pause)
    {
        canAnimate = !pause;
    }

    void           IterateAnimation(float deltaTime)
    {
        foreach (AimUIFX_Tween fx in fx_Array)
        {
            fx.AnimationIteration(deltaTime);
        }
    }

    void Update()
    {
        if (canAnimate)
        {
            IterateAnimation(Time.deltaTime);
        }
    }

    public bool            playOnAwake;
    /// <summary>
    /// Child tweens driven together; canAnimate gates stepping them.
    /// </summary>
    public AimUIFX_Tween[] fx_Array;
    bool                   canAnimate;
}
