/*
 * A profile module holding post-processing switches, including LUT and vignette flags. Apply only
 * runs the base behaviour.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class PostProcessModule : ProfileModule
{
    public bool postProcessEnabled;

    public bool AIM_LUT_Enabled;
    public bool AIM_Vignette_Enabled;

    public override void Apply()
    {
        base.Apply();
    }
}
