using System;
using UnityEngine;

/// <summary>
/// Once started, averages the frame rate over each measureTime of real time and hands the average
/// to PerformanceManager; it pauses while the application is out of focus.
/// </summary>
public class AutoPerformance : Singleton<AutoPerformance>
{
    public float measureTime = 1f;

    public static event Action<float> OnFPSMeasured;

    bool monitoring;
    bool paused;
    float elapsed;
    int frames;

    public void StartMonitor()
    {
        monitoring = true;
        elapsed = 0;
        frames = 0;
    }

    public bool IsPaused()
    {
        return paused;
    }

    private void OnApplicationFocus(bool focus)
    {
        paused = !focus;
        elapsed = 0;
        frames = 0;
    }

    private void Update()
    {
        if (!monitoring || paused)
            return;

        elapsed += Time.unscaledDeltaTime;
        frames++;
        if (elapsed >= measureTime)
        {
            float average = frames / elapsed;
            PerformanceManager.Instance.OnFPSMeasured(average);
            OnFPSMeasured?.Invoke(average);
            elapsed = 0;
            frames = 0;
        }
    }
}
