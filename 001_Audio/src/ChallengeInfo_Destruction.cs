/*
 * Adds nothing to ChallengeInfo; it only gives these records their own type.
 */
using System;

[Serializable]
public class ChallengeInfo_Destruction : ChallengeInfo
{
}
