/*
 * Runs an eight-phase day/night cycle whose phase, clock and duration are static and shared by
 * every caller. Each frame the instance's Update advances the phase clock and publishes it as
 * GameTimer.TimerHh on a 0..25 scale. When the clock reaches the phase length, Update calls
 * NextState, pushes the new phase and its duration into LightMapGlobalSwitcherHD.instance, and
 * sets the two skybox lighten shader globals. NextState walks Day through SunriseToDay and back to
 * Day, then raises StateChanged. Because the fields are static, constructing an instance resets
 * the clock and duration for everyone, and ResetState puts the phase back to Day.
 */
using System;
using UnityEngine;

public class DayNightManagerHD
{
	/// <summary>
	/// Raised by NextState with the new phase; the analytics events below are logged only when at
	/// least one handler is attached.
	/// </summary>
	public static Action<DayNightState> StateChanged;

	private static DayNightState state;

	private static float currentTime;

	private static float statesDuration;

	/// <summary>
	/// Every phase lasts the given seconds; the phase clock starts again at 0.
	/// </summary>
	public DayNightManagerHD(float stateDuration)
	{
		statesDuration = stateDuration;
		currentTime = 0f;
	}

	public static void ResetState()
	{
		// Sets Day directly, without raising StateChanged and without touching currentTime.
		state = DayNightState.Day;
	}

	public static DayNightState GetState()
	{
		return state;
	}

	public static bool IsSunrise()
	{
		// Counts three phases as sunrise: NightToSunrise, Sunrise and SunriseToDay.
		return state == DayNightState.SunriseToDay || state == DayNightState.Sunrise || state == DayNightState.NightToSunrise;
	}

	public static float GetDayNightTime()
	{
		// Maps elapsed phase time onto 0..25. Divides by statesDuration, so a zero duration
		// yields NaN or infinity.
		return currentTime / statesDuration * 25f;
	}

	public void Update(float deltaTime)
	{
		// Clamping pins currentTime at exactly statesDuration once a phase runs out, so the
		// equality test below can fire; an overshooting delta would otherwise skip it.
		currentTime = Mathf.Clamp(currentTime + deltaTime, 0f, statesDuration);
		// Written before the phase check, so on the frame a phase ends currentTime equals
		// statesDuration and TimerHh reads exactly 25.
		GameTimer.TimerHh = GetDayNightTime();
		if (currentTime == statesDuration)
		{
			NextState();
			LightMapGlobalSwitcherHD.instance.currentTransitionState = state;
			if (IsSunrise())
			{
				// TimerHh holds 25 at this point, so (25 - 25) / 25 * statesDuration gives 0 for
				// both the switcher's duration and the restarted clock.
				LightMapGlobalSwitcherHD.instance.stateDuration = (25f - GameTimer.TimerHh) / 25f * statesDuration;
				currentTime = LightMapGlobalSwitcherHD.instance.stateDuration;
			}
			else
			{
				LightMapGlobalSwitcherHD.instance.stateDuration = statesDuration;
				currentTime = 0f;
			}
			// t feeds _SkyboxLightenTW1 and b feeds _SkyboxLightenTW2; DayToAfternoon and
			// NightToSunrise have no case, so both stay 0. NextState has already raised
			// StateChanged, so these writes land after any handler's writes.
			float t = 0f;
			float b = 0f;
			GraphicsData currentGraphicsData = GraphicsManager.Instance.GetCurrentGraphicsData();
			switch (state)
			{
			case DayNightState.Day:
				t = currentGraphicsData.skyboxLighten;
				break;
			case DayNightState.Afternoon:
				t = currentGraphicsData.skyboxLightenNoon;
				break;
			case DayNightState.SunriseToDay:
				t = currentGraphicsData.skyboxLightenNoon;
				b = currentGraphicsData.skyboxLighten;
				break;
			case DayNightState.Night:
				t = currentGraphicsData.skyboxLightenNight;
				break;
			case DayNightState.Sunrise:
				t = currentGraphicsData.skyboxLightenNight;
				b = currentGraphicsData.skyboxLightenNoon;
				break;
			case DayNightState.AfternoonToNight:
				t = currentGraphicsData.skyboxLightenNoon;
				b = currentGraphicsData.skyboxLightenNight;
				break;
			}
			Shader.SetGlobalFloat("_SkyboxLightenTW1", t);
			Shader.SetGlobalFloat("_SkyboxLightenTW2", b);
		}
	}

	public static void NextState()
	{
		// A state with no case, such as IsNotPlayMode, is left unchanged, but StateChanged is
		// still raised below.
		switch(state)
		{
			case DayNightState.Day: state = DayNightState.DayToAfternoon; break;
			case DayNightState.DayToAfternoon: state = DayNightState.Afternoon; break;
			case DayNightState.Afternoon: state = DayNightState.AfternoonToNight; break;
			case DayNightState.AfternoonToNight: state = DayNightState.Night; break;
			case DayNightState.Night: state = DayNightState.NightToSunrise; break;
			case DayNightState.NightToSunrise: state = DayNightState.Sunrise; break;
			case DayNightState.Sunrise: state = DayNightState.SunriseToDay; break;
			case DayNightState.SunriseToDay: state = DayNightState.Day; break;
		}
        if (StateChanged != null)
        {
			StateChanged(state);
			switch (state)
			{
				case DayNightState.Day: ManagerAnalytics.Instance.LogEvent("Day_started"); break;
				case DayNightState.Afternoon: ManagerAnalytics.Instance.LogEvent("Afternoon_started"); break;
				case DayNightState.Night: ManagerAnalytics.Instance.LogEvent("Night_started"); break;
				case DayNightState.Sunrise: ManagerAnalytics.Instance.LogEvent("Sunrise_started"); break;
			}
		}
	}

	/// <summary>
	/// Setting IsNotPlayMode to -1 keeps Day at 0, the default of the static state field, so the
	/// cycle starts at Day even without ResetState.
	/// </summary>
	public enum DayNightState
	{
		IsNotPlayMode = -1,
		Day,
		DayToAfternoon,
		Afternoon,
		AfternoonToNight,
		Night,
		NightToSunrise,
		Sunrise,
		SunriseToDay,
	}
}
