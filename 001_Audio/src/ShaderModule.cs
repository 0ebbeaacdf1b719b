/*
 * A profile module whose Apply caps the maximum LOD for all shaders through
 * Shader.globalMaximumLOD.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

public class ShaderModule : ProfileModule
{
    public int shaderLOD;

    public override void Apply()
    {
        base.Apply();
        Shader.globalMaximumLOD = shaderLOD;
    }
}
