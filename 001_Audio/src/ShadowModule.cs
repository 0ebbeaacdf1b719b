/*
 * A profile module that writes its shadow quality, shadowmask mode, resolution and distance into
 * QualitySettings when Apply runs.
 */
using System;

using UnityEngine;
using UnityEngine.Rendering;

using Object = UnityEngine.Object;

public class ShadowModule : ProfileModule
{
    public ShadowQuality shadows;
    public ShadowmaskMode shadowmaskMode;
    public ShadowResolution shadowResolution;
    public float shadowDistance;
    public override void Apply()
    {
        base.Apply();
        QualitySettings.shadows = shadows;
        QualitySettings.shadowmaskMode = shadowmaskMode;
        QualitySettings.shadowResolution = shadowResolution;
        // Projection is always forced to CloseFit and cannot be set per profile.
        QualitySettings.shadowProjection = ShadowProjection.CloseFit;
        QualitySettings.shadowDistance = shadowDistance;
    }
}
