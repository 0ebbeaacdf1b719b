/*
 * A profile module whose Apply sets the global LOD bias in QualitySettings from its stored lodBias
 * value.
 */
using System;

using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Rendering;

using Object = UnityEngine.Object;

public class GeometryModule : ProfileModule
{
    public float lodBias;

    public override void Apply()
    {
        base.Apply();
        QualitySettings.lodBias = lodBias;
    }
}
