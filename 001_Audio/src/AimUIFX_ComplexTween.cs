using UnityEngine;

public class AimUIFX_ComplexTween : MonoBehaviour
{
    void Start()
    {
    }

    public void    PlayAnimation()
    {
    }

    public void    PauseResumeAnimation(bool pause)
    {
    }

    void           IterateAnimation(float deltaTime)
    {
    }

    void Update()
    {
    }

    public bool            playOnAwake;
    /// <summary>
    /// Child tweens driven together; canAnimate gates stepping them.
    /// </summary>
    public AimUIFX_Tween[] fx_Array;
    bool                   canAnimate;
}
