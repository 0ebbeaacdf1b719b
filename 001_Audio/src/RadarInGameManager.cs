using System;
using BrireVio.Utils;
using UnityEngine;

/// <summary>
/// Times a radar challenge while it is monitored and points listeners at its radar.
/// </summary>
public class RadarInGameManager : MonoBehaviour
{
	/// <summary>
	/// The challenge's radars in the order they are met, as the scene sets them.
	/// </summary>
	public Transform[] radars;

	/// <summary>
	/// Raised with the radar the player should head for.
	/// </summary>
	public Action<Transform> OnCurrentRadarChanged;

	private Chronometer chronometer = new Chronometer();

	public string onlyTimeString
	{
		get { return Conversor.GetTimerMinutesSecondsMilisecondsFormat(chronometer.GetElapsedTime()); }
	}

	public void StartMonitorRadarInChallenge()
	{
		chronometer.Start();
		if (radars.Length > 0 && OnCurrentRadarChanged != null)
		{
			OnCurrentRadarChanged(radars[0]);
		}
	}

	public void StopMonitorRadarInChallenge()
	{
		chronometer.Stop();
	}
}
