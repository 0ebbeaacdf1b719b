/*
 * A profile module whose Apply sets the global texture mip limit from its chosen quality level. It
 * also stores anisotropic filtering settings.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

public class TextureModule : ProfileModule
{
    public enum TextureQuality
    {
        FullRes = 0,
        HalfRes = 1,
        QuarterRes = 2,
        EighthRes = 3,
    }

    public TextureQuality textureQuality;
    public AnisotropicFiltering anisotropicSetup;

    [Range(0, 16)]
    public int anisotropicLevel;

    public override void Apply()
    {
        base.Apply();

        // The enum value is the number of top mip levels skipped. HalfRes skips one, so textures
        // load at half width and height, and EighthRes skips three.
        QualitySettings.masterTextureLimit = (int)textureQuality;
    }
}
