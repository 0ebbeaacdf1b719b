/*
 * Serializable pairing of a particle system with a color, editable in the Unity inspector.
 */
using UnityEngine;
using System;
namespace AIM.ECDS2017.Gameplay.HitableElements
{
    [Serializable]
    public class ParticleVisualsSetting
    {
        public Color particleColor;
        public ParticleSystem particleSystem;
    }
}
