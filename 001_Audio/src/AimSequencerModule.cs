/*
 * A profile module that carries a single flag switching sequences on or off.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

public class AimSequencerModule : ProfileModule
{
    public bool sequencesEnabled;
}
