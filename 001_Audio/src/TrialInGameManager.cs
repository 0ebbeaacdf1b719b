using BrireVio.Utils;

/// <summary>
/// Times a trial from the challenge's start until it is completed or lost; a crashable manager
/// too, so the overlay finds it as either.
/// </summary>
public class TrialInGameManager : CrashableInGameManager
{
	public Chronometer chronometer = new Chronometer();

	private void OnEnable()
	{
		ChallengeManager.challengeStateChanged += OnChallengeStateChanged;
	}

	private void OnDisable()
	{
		ChallengeManager.challengeStateChanged -= OnChallengeStateChanged;
	}

	private void OnChallengeStateChanged(ChallengeID challengeID, ChallengeState challengeState)
	{
		if (challengeState == ChallengeState.challengeStart)
		{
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
