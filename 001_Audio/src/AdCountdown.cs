/*
 * Adds a freeze to Countdown: while frozen CheckTime does nothing, UnFreeze restores the timeLeft
 * saved by Freeze and calls UpdateTime, and Restart clears the freeze.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdCountdown : Countdown
{
	protected bool freezed;

	private float freezedTime;

	public AdCountdown(float time, System.Action action) : base(time, action)
	{
	}

	public override void CheckTime()
	{
		if (!freezed)
		{
			base.CheckTime();
		}
	}

	public void Freeze()
	{
		freezed = true;
		freezedTime = timeLeft;
	}

	public void UnFreeze()
	{
		freezed = false;
		timeLeft = freezedTime;
		UpdateTime();
	}

	public override void Restart()
	{
		freezed = false;
		base.Restart();
	}
}
