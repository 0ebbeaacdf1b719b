using System;
using System.Collections.Generic;
using BrireVio.Utils;
using UnityEngine;

/// <summary>
/// Times a radar challenge while it is monitored, takes the car's speed at each of its radars
/// and points listeners at the radar to head for.
/// </summary>
public class RadarInGameManager : MonoBehaviour
{
	/// <summary>
	/// The challenge's radars in the order they are met, as the scene sets them.
	/// </summary>
	public Transform[] radars;

	/// <summary>
	/// The course whose checkpoints are the radars, in the same order, as the scene sets it.
	/// </summary>
	public CheckpointController checkpointController;

	/// <summary>
	/// Raised with the radar the player should head for.
	/// </summary>
	public Action<Transform> OnCurrentRadarChanged;

	/// <summary>
	/// The car's speed in km/h at each radar passed while monitored.
	/// </summary>
	public List<float> speeds = new List<float>();

	private bool monitoring;

	private Chronometer chronometer = new Chronometer();

	public string onlyTimeString
	{
		get { return Conversor.GetTimerMinutesSecondsMilisecondsFormat(chronometer.GetElapsedTime()); }
	}

	private void OnEnable()
	{
		checkpointController.CheckpointPassed += OnRadarPassed;
	}

	private void OnDisable()
	{
		checkpointController.CheckpointPassed -= OnRadarPassed;
	}

	/// <summary>
	/// Takes the car's speed and points at the next radar; the last radar ends the challenge.
	/// </summary>
	private void OnRadarPassed(int index)
	{
		if (!monitoring)
		{
			return;
		}
		speeds.Add(Conversor.FromMSToKmH(ActionPhaseLogic.instance.currentCarInput.Get_CurrentSpeed()));
		if (index < radars.Length - 1)
		{
			if (OnCurrentRadarChanged != null)
			{
				OnCurrentRadarChanged(radars[index + 1]);
			}
		}
		else
		{
			ChallengeManager.Instance.EndChallenge();
		}
	}

	public void StartMonitorRadarInChallenge()
	{
		speeds.Clear();
		checkpointController.Init(0);
		monitoring = true;
		chronometer.Start();
		if (radars.Length > 0 && OnCurrentRadarChanged != null)
		{
			OnCurrentRadarChanged(radars[0]);
		}
	}

	public void StopMonitorRadarInChallenge()
	{
		monitoring = false;
		chronometer.Stop();
	}
}
