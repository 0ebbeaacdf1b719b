/*
 * Saved state of one challenge: a completion flag and a score, keyed by its ChallengeID. The score
 * is read and written through MathA's single-field helper.
 */
using System;
using UnityEngine;

[Serializable]
public class ChallengeInfo_DAO : DAO
{
	#region Fields (3)

	public ChallengeID challengeID;
	public bool _completed;
	private float _score;

	#endregion Fields

	#region Properties (2)

	public bool completed
	{
		get { return _completed; }
		set { _completed = value; }
	}
	public float score
	{
		get { return MathA.AddToHighValueFloat(ref _score, 0); }
		set { MathA.AddToHighValueFloat(ref _score, value); }
	}
    #endregion Properties

	public override int GetID()
	{
		return (int)challengeID;
	}
}
