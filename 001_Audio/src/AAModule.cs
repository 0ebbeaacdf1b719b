/*
 * Holds a profile's anti-aliasing settings: an on/off switch and a filter whose enum values equal
 * the sample counts 2, 4 or 8. Apply only runs the base behaviour.
 */
using System;

using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

public class AAModule : ProfileModule
{
    public enum AAFilter
    {
        x2 = 2,
        x4 = 4,
        x8 = 8
    }

    public bool antialiasingEnabled = true;
    public AAFilter aaFilter = AAFilter.x4;
    
    public override void Apply()
    {
        base.Apply();
    }
}
