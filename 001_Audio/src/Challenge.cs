using System;
using UnityEngine;

[Serializable]
public class Challenge
{
	/// <summary>
	/// Always returns null for any challengeID.
	/// </summary>
	private string GetLeaderboardID(ChallengeID challengeID)
	{
		string result = null;
		return result;
	}

	public ChallengeID challengeID;

	public int currency_reward;

	public int target;

	public int timer;

	/// <summary>
	/// NONE by default means the challenge is posted to no leaderboard.
	/// </summary>
	public Leaderboard leaderboard = Leaderboard.NONE;

	/// <summary>
	/// none by default means the challenge grants no car.
	/// </summary>
	public CarID car_reward = CarID.none;
}
