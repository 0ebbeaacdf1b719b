/*
 * Adds no members to ChallengeInfo; it only gives these records a distinct type.
 */
using System;
using UnityEngine;

[Serializable]
public class ChallengeInfo_Radar : ChallengeInfo
{
}
