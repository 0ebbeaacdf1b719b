/*
 * Pushes a profile's fog settings into the scene's RenderSettings when Apply runs.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

public class FogModule : ProfileModule
{
    public bool fogEnabled;
    public FogMode fogMode;

    public float fogStartDistance;
    public float fogEndDistance;
    public float fogDensity;

    public override void Apply()
    {
        base.Apply();

        RenderSettings.fog = fogEnabled;
        // When fog is off, the mode, distances and density are left at whatever values were set
        // earlier.
        if (fogEnabled)
        {
            RenderSettings.fogMode = fogMode;
            // Only the parameters that the chosen mode reads are written. Linear fog uses the
            // start and end distances, and both exponential modes use density.
            switch (fogMode)
            {
                case FogMode.Linear:
                    RenderSettings.fogStartDistance = fogStartDistance;
                    RenderSettings.fogEndDistance = fogEndDistance;
                    break;
                case FogMode.Exponential:
                case FogMode.ExponentialSquared:
                    RenderSettings.fogDensity = fogDensity;
                    break;
            }
        }
    }
}
