/*
 * Adds no members or behavior to ChallengeInfo; it only gives these records a separate type.
 */
using System;
using UnityEngine;

[Serializable]
public class ChallengeInfo_Trial : ChallengeInfo
{
}
