using UnityEngine;

/// <summary>
/// The chronometer of the attract screen.
/// </summary>
public class Clock : Singleton<Clock>
{
	public bool running;

	public float startTime;

	public void SimpleStartCrono()
	{
		startTime = Time.time;
		running = true;
	}
}
