/*
 * A profile module that stores a render scale, limited to 0.1–2 in the inspector. Apply only runs
 * the base behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

public class ScreenModule : ProfileModule
{
    [Range(0.1f, 2f)]
    public float renderScale;

    public override void Apply()
    {
        base.Apply();
    }
}
