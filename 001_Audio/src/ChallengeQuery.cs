/*
 * Parses economy challenge rows into Challenge objects and finds them by id.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class ChallengeQuery
{
	public Challenge[] challenges;

	public ChallengeQuery(ChallengesIF[] challengesIF)
	{
		// Enum.Parse throws on an unknown name, and an empty car_reward maps to CarID.none.
		challenges = challengesIF.Select((ChallengesIF challengeIF) => new Challenge
		{
			challengeID = (ChallengeID)Enum.Parse(typeof(ChallengeID), challengeIF.challenge_id),
			currency_reward = challengeIF.currency_reward,
			target = challengeIF.target,
			timer = challengeIF.timer,
			car_reward = string.IsNullOrEmpty(challengeIF.car_reward) ? CarID.none : (CarID)Enum.Parse(typeof(CarID), challengeIF.car_reward)
		}).ToArray();
	}

	/// <summary>
	/// Returns the first challenge with that id, or null when none matches.
	/// </summary>
	public Challenge GetChallenge(ChallengeID _challengeID)
	{
		if (challenges.Any((Challenge x) => x.challengeID == _challengeID))
		{
			return challenges.First((Challenge x) => x.challengeID == _challengeID);
		}
		return null;
	}

	public int[] GetIDs_Int()
	{
		// Ids follow the row order of the economy data.
		return challenges.Select((Challenge challenge) => (int)challenge.challengeID).ToArray();
	}
}
