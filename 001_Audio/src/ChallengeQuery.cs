using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class ChallengeQuery
{
	public Challenge[] challenges;

	public Challenge GetChallenge(ChallengeID _challengeID)
	{
		if (challenges.Any((Challenge x) => x.id == _challengeID))
		{
			return challenges.First((Challenge x) => x.id == _challengeID);
		}
		return null;
	}

	public int[] GetIDs_Int()
	{
		return challenges.Select((Challenge challenge) => (int)challenge.id).ToArray();
	}
}
