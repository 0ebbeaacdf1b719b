/*
 * Serializable sound settings for a breakable prop: one clip, Vector2 volume and pitch ranges, and
 * a speed cap.
 */
using UnityEngine;
using System;
namespace AIM.ECDS2017.Gameplay.HitableElements
{
    [Serializable]
    public class BreakablePropSoundConfiguration
    {

        public AudioClip clip;
        public Vector2 MinMaxVolume;
        public Vector2 MinMaxPitch;
        public float maxSpeed;
    }
}
