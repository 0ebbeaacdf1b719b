using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class Challenge
{
	/// <summary>
	/// Always returns null for any challengeID.
	/// </summary>
	private string GetLeaderboardID(ChallengeID challengeID)
	{
		return null;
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

	/// <summary>
	/// The car the challenge's economy row grants; none for a challenge not in the data.
	/// </summary>
	public static CarID GetChallengeCarID(ChallengeID challengeID)
	{
		Challenge challenge = ManagerData.Instance.challengeQuery.GetChallenge(challengeID);
		return challenge != null ? challenge.car_reward : CarID.none;
	}

	public static Color GetColorupByID(CarID carID)
	{
		return ManagerCarInfo.Instance.GetCarInfoByCarID(carID).defaultCarPaintColor;
	}

	/// <summary>
	/// Whether every challenge of the car's price row is completed; a challenge with no record
	/// counts as not completed.
	/// </summary>
	public static bool AllCarChallengeCompleted(CarID carID)
	{
		return ManagerCarInfo.Instance.GetCarInfoByCarID(carID).carPrice.challenge_list.All((ChallengeID challengeID) => ManagerChallengeData.Instance.GetChallengeByID(challengeID) != null && ManagerChallengeData.Instance.GetChallengeByID(challengeID).challengePersistentData.completed);
	}
}
