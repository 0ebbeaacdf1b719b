using BrireVio.Utils;

/// <summary>
/// Times a trial from the challenge's start until it is completed or lost, and ends it at the last
/// checkpoint of its course; a crashable manager too, so the overlay finds it as either.
/// </summary>
public class TrialInGameManager : CrashableInGameManager
{
	public Chronometer chronometer = new Chronometer();

	/// <summary>
	/// The trial's course, as the scene sets it.
	/// </summary>
	public CheckpointController checkpointController;

	protected override void OnEnable()
	{
		base.OnEnable();
		ChallengeManager.challengeStateChanged += OnChallengeStateChanged;
		checkpointController.CheckpointPassed += OnCheckpointPassed;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		ChallengeManager.challengeStateChanged -= OnChallengeStateChanged;
		checkpointController.CheckpointPassed -= OnCheckpointPassed;
	}

	private void OnCheckpointPassed(int index)
	{
		if (index == checkpointController.checkpoints.Length - 1)
		{
			ChallengeManager.Instance.EndChallenge();
		}
	}

	private void OnChallengeStateChanged(ChallengeID challengeID, ChallengeState challengeState)
	{
		if (challengeState == ChallengeState.challengeStart)
		{
			checkpointController.Init(0);
			chronometer.Start();
		}
		else if (challengeState == ChallengeState.challengeCompleted || challengeState == ChallengeState.challengeLost)
		{
			chronometer.Stop();
		}
	}

	/// <summary>
	/// The time so far as minutes.seconds.milliseconds.
	/// </summary>
	public string GetChronoString()
	{
		return Conversor.GetTimerMinutesSecondsMilisecondsFormat(chronometer.GetElapsedTime());
	}
}
