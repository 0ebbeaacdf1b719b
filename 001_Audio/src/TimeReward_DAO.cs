/*
 * Stores a time reward's remaining time; raising it stamps TimeHolder's exit time with
 * FirebaseHolder's timestamp.
 */
using System;
using Firebase;
using UnityEngine;

[Serializable]
public class TimeReward_DAO : RewardsInfo_DAO
{
	[SerializeField]
	private float _timeLeft;

	public float timeLeft
	{
		get
		{
			return _timeLeft;
		}
		set
		{
			if (value > _timeLeft)
			{
				TimeHolder._exitTime = FirebaseHolder.timestamp;
			}
			_timeLeft = value;
		}
	}
}
