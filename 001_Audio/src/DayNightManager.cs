/*
 * Steps a four-phase day/night cycle on a timer. The current phase and elapsed time live in static
 * fields, so every instance shares one clock and an instance only holds the phase durations.
 * Update adds frame time and, once the current phase's duration is reached, resets the timer and
 * advances the phase through NextState, which raises StateChanged before moving on.
 */
using System;

public class DayNightManager
{
    /// <summary>
    /// A cycle of a 10 s day and a 10 s night, each followed by a 2 s transition.
    /// </summary>
    public DayNightManager()
    {
        this.statesDuration = new float[] { 10f, 2f, 10f, 2f };
    }

    public static void ResetState()
    {
        DayNightManager.state = DayNightManager.DayNightState.Day;
        DayNightManager.currentTime = 0f;
    }

    public static DayNightManager.DayNightState GetState()
    {
        return DayNightManager.state;
    }

    public float GetDayNightTime()
    {
        // Sums the phase durations, so with the constructor's values it returns 24 whatever the
        // current phase or time.
        float cycleLength = 0f;
        for (int i = 0; i < this.statesDuration.Length; i++)
        {
            cycleLength += this.statesDuration[i];
        }
        return cycleLength;
    }

    public void Update(float deltaTime)
    {
        DayNightManager.currentTime += deltaTime;
        // The enum value indexes statesDuration, so the phase order must match the array. Time
        // beyond the duration is dropped: a total of 10.3 s in Day starts DayToNight at 0, not
        // 0.3, and at most one phase advances per call.
        if (DayNightManager.currentTime >= this.statesDuration[(int)DayNightManager.state])
        {
            DayNightManager.currentTime = 0f;
            DayNightManager.NextState();
        }
    }

    public static void NextState()
    {
        // Subscribers receive the phase being left, not the new one.
        if (DayNightManager.StateChanged != null)
        {
            DayNightManager.StateChanged(DayNightManager.state);
        }
        switch (DayNightManager.state)
        {
            case DayNightManager.DayNightState.Day:
                DayNightManager.state = DayNightManager.DayNightState.DayToNight;
                return;
            case DayNightManager.DayNightState.DayToNight:
                DayNightManager.state = DayNightManager.DayNightState.Night;
                return;
            case DayNightManager.DayNightState.Night:
                DayNightManager.state = DayNightManager.DayNightState.NightToDay;
                return;
            case DayNightManager.DayNightState.NightToDay:
                DayNightManager.state = DayNightManager.DayNightState.Day;
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Sets the shared clock to Day at time 0 before any instance exists.
    /// </summary>
    static DayNightManager()
    {
        DayNightManager.state = DayNightManager.DayNightState.Day;
        DayNightManager.currentTime = 0f;
        DayNightManager.ResetState();
    }

    public enum DayNightState
    {
        Day,
        DayToNight,
        Night,
        NightToDay
    }

    public static Action<DayNightManager.DayNightState> StateChanged;

    private static DayNightManager.DayNightState state;

    private static float currentTime;

    private readonly float[] statesDuration;
}
