using System;
using UnityEngine;

/// <summary>
/// One step of an AimSequence: the tween it plays and the seconds it lasts before the next step.
/// </summary>
[Serializable]
public class AimSequenceStep
{
    public AimUIFX_Tween tween;
    public float time;
}
