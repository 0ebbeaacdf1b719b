/*
 * A singleton that chooses a quality profile from a PerformanceTable and applies it by calling
 * Apply on each of the profile's modules, then raises OnPerformanceProfileChanged. At start, the
 * first profile comes from saved preferences or from a hardware heuristic. Measurement runs three
 * coroutines. The first waits and then enables FPS-based adjustment. The second reports the
 * current profile every second and holds after each change. The third restarts measurement once on
 * entering a scene whose name contains "game". AutoPerformance supplies frame-rate averages
 * through OnFPSMeasured, which can move the profile one step up or down, or straight to profile 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class PerformanceManager : Singleton<PerformanceManager>
{
    public PerformanceTable performanceTable;
    public bool autoStartAutomaticProfile = true;
    public bool setInitialProfileByHardware = true;
    /// <summary>
    /// This is measured in real-time seconds from StartMeasurement until FPS-based adjustment
    /// switches on.
    /// </summary>
    public float waitForInitialAdjustment = 30f;
    /// <summary>
    /// This is the base for the per-profile hold times. Profile i holds for (i+1) times this value,
    /// so 5 gives 5, 10 and 15 seconds.
    /// </summary>
    public float profileStabilizationTime = 5f;
    /// <summary>
    /// This is the period, in real-time seconds, of the scene check in WaitForTotalStabilization.
    /// </summary>
    public float totalStabilizationTime = 60f;
    public Profile actualProfile { get; private set; }
    public int actualProfileIndex { get; private set; }
    public Resolution initialResolution { get; private set; }

    public static event Action OnPerformanceProfileChanged;

    /// <summary>
    /// Holds the hold time in seconds for each profile, indexed by actualProfileIndex, and always
    /// has three entries once created. It stays null until a Set*Profile call or Start's fallback
    /// fills it, and StartMeasurement treats null as "not set up yet".
    /// </summary>
    float[] profilesTimer;
    int numProfiles = 3;

    /// <summary>
    /// Set by WaitForAdjustInitialization. Cleared on a drop to profile 0 and by ResetMeasurement.
    /// </summary>
    bool adjustProfileWithFPS = false;
    bool adjustProfilePaused = false;
    /// <summary>
    /// Makes the scene check restart measurement only once for each stay in a "game" scene.
    /// </summary>
    bool waitedStartInit = false;
    /// <summary>
    /// Set after an FPS-driven change. It blocks further checks until WaitForStabilize clears it
    /// once the hold time has passed.
    /// </summary>
    bool justChangedProfile = false;
    
    int timesLowered = 0;
    PerfomanceMode state;

    /// <summary>
    /// The handles are kept so the coroutines can be stopped. StopCoroutine does not null them, so
    /// the null checks below stay true once a coroutine has been started.
    /// </summary>
    Coroutine WaitForTotalStabilization_Routine;
    Coroutine WaitForAdjustInitialization_Routine;
    Coroutine WaitForStabilize_Routine;
    Coroutine RestorePausedAdjustProfile_Routine;

    float last_average = 0;

    /// <summary>
    /// Returns the first module of type T in the current profile, or null when there is none. Start
    /// must already have set actualProfile.
    /// </summary>
    public T GetModule<T>() where T : ProfileModule
    {
        foreach (var module in actualProfile.modules)
        {
            if (module is T)
            {
                return module as T;
            }
        }
        return null;
    }
    public PerfomanceMode GetState()
    {
        return state;
    }
    public Profile GetActualProfile()
    {
        return actualProfile;
    }
    public int GetActualProfileIndex()
    {
        return actualProfileIndex;
    }
    /// <summary>
    /// Records the resolution, switches to Manual and resets the hold times to 1×, 2× and 3×
    /// profileStabilizationTime. It then stops measurement and applies the profile with the index
    /// clamped. StopMeasurement also pauses the checker, so FPS averages are ignored until
    /// StartMeasurement runs again.
    /// </summary>
    public void SetManualProfile(int profileIndex)
    {
        initialResolution = Screen.currentResolution;
        state = PerfomanceMode.Manual;

        profilesTimer = new float[3];
        profilesTimer[0] = profileStabilizationTime;
        profilesTimer[1] = profileStabilizationTime * 2;
        profilesTimer[2] = profileStabilizationTime * 3;

        if (WaitForTotalStabilization_Routine != null)
            StopCoroutine(WaitForTotalStabilization_Routine);

        StopMeasurement();

        SetProfile(profileIndex);
    }
    /// <summary>
    /// Works like the index overload, but applies the given Profile object. SetProfile then records
    /// the index as 0.
    /// </summary>
    public void SetManualProfile(Profile profile)
    {
        initialResolution = Screen.currentResolution;
        state = PerfomanceMode.Manual;

        profilesTimer = new float[3];
        profilesTimer[0] = profileStabilizationTime;
        profilesTimer[1] = profileStabilizationTime * 2;
        profilesTimer[2] = profileStabilizationTime * 3;

        if (WaitForTotalStabilization_Routine != null)
            StopCoroutine(WaitForTotalStabilization_Routine);

        StopMeasurement();

        SetProfile(profile);
    }
    /// <summary>
    /// All hold times are zero here, so after any change WaitForStabilize clears justChangedProfile
    /// on its next pass. Unlike the manual setters, this does not record the resolution.
    /// </summary>
    public void SetFinalProfile(int profileIndex)
    {
        state = PerfomanceMode.Manual;

        profilesTimer = new float[3];
        profilesTimer[0] = 0;
        profilesTimer[1] = 0;
        profilesTimer[2] = 0;

        if (WaitForTotalStabilization_Routine != null)
            StopCoroutine(WaitForTotalStabilization_Routine);

        StopMeasurement();

        SetProfile(profileIndex);
    }
    /// <summary>
    /// Unpauses the checker and, when hold times exist, stops all three coroutines and starts fresh
    /// ones. The stop comes first so a repeated call never leaves duplicates running.
    /// </summary>
    public void StartMeasurement()
    {
        PausePerformanceChecker(false);

        if (profilesTimer != null)
        {
            if (WaitForTotalStabilization_Routine != null)
                StopCoroutine(WaitForTotalStabilization_Routine);
            if (WaitForAdjustInitialization_Routine != null)
                StopCoroutine(WaitForAdjustInitialization_Routine);
            if (WaitForStabilize_Routine != null)
                StopCoroutine(WaitForStabilize_Routine);
            
            WaitForTotalStabilization_Routine = StartCoroutine(WaitForTotalStabilization());
            WaitForAdjustInitialization_Routine = StartCoroutine(WaitForAdjustInitialization());
            WaitForStabilize_Routine = StartCoroutine(WaitForStabilize());
        }
        else
        {
            // With no hold times yet, this falls back to profile 0. That path ends in
            // StopMeasurement, so the checker ends up paused again.
            SetManualProfile(0);
        }
    }
    /// <summary>
    /// Clears the adjustment flags and re-applies the current profile with the default hold times.
    /// The checker stays paused until StartMeasurement.
    /// </summary>
    public void ResetMeasurement()
    {
        adjustProfileWithFPS = false;
        adjustProfilePaused = false;
        justChangedProfile = false;
        StopMeasurement();
        SetManualProfile(actualProfileIndex);
    }
    public void StopMeasurement()
    {
        PausePerformanceChecker(true);
        if (WaitForTotalStabilization_Routine != null)
            StopCoroutine(WaitForTotalStabilization_Routine);
        if (WaitForAdjustInitialization_Routine != null)
            StopCoroutine(WaitForAdjustInitialization_Routine);
        if (WaitForStabilize_Routine != null)
            StopCoroutine(WaitForStabilize_Routine);
    }
    /// <summary>
    /// Pausing stops all three coroutines. Unpausing only clears the flag and restarts none of
    /// them.
    /// </summary>
    public void PausePerformanceChecker(bool pause)
    {
        adjustProfilePaused = pause;
        if (pause)
        {
            if (WaitForTotalStabilization_Routine != null)
                StopCoroutine(WaitForTotalStabilization_Routine);
            if (WaitForAdjustInitialization_Routine != null)
                StopCoroutine(WaitForAdjustInitialization_Routine);
            if (WaitForStabilize_Routine != null)
                StopCoroutine(WaitForStabilize_Routine);
        }
    }

    private void Awake()
    {
        if (!performanceTable)
        {
            Debug.LogError("Performance table not found on PerformanceManager.");
            Application.Quit();
        }

        // Every module of every profile is applied in table order, so later profiles overwrite the
        // global settings written by earlier ones. This lasts until Start applies the chosen
        // profile.
        foreach(var profile in performanceTable.profiles)
        {
            foreach(var module in profile.modules)
            {
                module.Apply();
            }
        }
    }
    private void Start()
    {
        initialResolution = Screen.currentResolution;
        state = PerfomanceMode.Manual;

        // If the saved preferences cannot be read, falls back to profile 0 with the default hold
        // times. With no choice saved yet, the hardware picks the first profile.
        try
        {
            QualityManager.Instance.Init_Preferences();
            if (setInitialProfileByHardware && !QualityManager.Instance.HasPreferences())
                SetProfileByHardware();
            else
                SetManualProfile(QualityManager.Instance.GetPreferences().quality);
        }
        catch (Exception e)
        {
            profilesTimer = new float[3];
            profilesTimer[0] = profileStabilizationTime;
            profilesTimer[1] = profileStabilizationTime * 2;
            profilesTimer[2] = profileStabilizationTime * 3;
            SetProfile(0);
        }
    }
    private void OnApplicationFocus(bool focus)
    {
        // Losing focus stops every measurement coroutine.
        if (!focus)
        {
            PausePerformanceChecker(true);
            if (WaitForTotalStabilization_Routine != null)
                StopCoroutine(WaitForTotalStabilization_Routine);
        }
        else
        {
            // On regaining focus, only the scene-check coroutine is restarted, and only if it was
            // ever started. The other two resume only through StartMeasurement.
            PausePerformanceChecker(false);
            if (WaitForTotalStabilization_Routine != null)
                WaitForTotalStabilization_Routine = StartCoroutine(WaitForTotalStabilization());
        }
    }
    private void OnDisable()
    {
        // Clears every subscriber of the static event, so listeners must subscribe again after the
        // manager is re-enabled.
        OnPerformanceProfileChanged = null;
    }
    private void SetProfile(int profileIndex)
    {
        // The index is clamped to the table. With three profiles, 5 becomes 2 and -1 becomes 0.
        actualProfileIndex = Mathf.Clamp(profileIndex, 0, performanceTable.profiles.Count - 1);
        actualProfile = performanceTable.profiles[actualProfileIndex];
        foreach (var module in actualProfile.modules)
        {
            module.Apply();
        }

        // The event fires only after every module of the new profile has been applied.
        OnPerformanceProfileChanged?.Invoke();
    }
    private void SetProfile(Profile profile)
    {
        // The index is forced to 0 whatever the profile is, so GetActualProfileIndex, later steps
        // and hold-time lookups all treat it as profile 0.
        actualProfileIndex = 0;
        actualProfile = profile;
        foreach (var module in actualProfile.modules)
        {
            module.Apply();
        }

        OnPerformanceProfileChanged?.Invoke();
    }
    /// <summary>
    /// Picks a tier from the target frame rate, graphics and system memory in MB and CPU frequency
    /// in MHz, then refines the choice with case-sensitive substring matches on the GPU name. For
    /// example, a target of 60, 3000 MB of graphics memory, 4000 MB of system memory, 2000 MHz and
    /// "Mali-G57" reach the third tier and match "G57", which gives profile 0. A targetFrameRate
    /// left at its default of -1 fails every tier and gives profile 0.
    /// </summary>
    private void SetProfileByHardware()
    {
        int fps = Application.targetFrameRate;
        int graphicsMemory = SystemInfo.graphicsMemorySize;
        int systemMemory = SystemInfo.systemMemorySize;
        float cpu_frequency = SystemInfo.processorFrequency;

        string gpu = SystemInfo.graphicsDeviceName;

        int profileIndex = -1;

        if (fps >= 120 && graphicsMemory >= 4000 && systemMemory >= 3000)
        {
            if (gpu.Contains("Mali"))
            {
                if (
                    gpu.Contains("G77") || gpu.Contains("G78") || gpu.Contains("G72") || gpu.Contains("G510")
                )
                {
                    profileIndex = 2;
                }
                else
                {
                    profileIndex = 1;
                }
            }
            else if (gpu.Contains("Adreno"))
            {
                if(
                    gpu.Contains("730") || gpu.Contains("650") || gpu.Contains("640") || gpu.Contains("620") || gpu.Contains("512") || gpu.Contains("540")
                )
                {
                    profileIndex = 2;
                }
                else
                {
                    profileIndex = 1;
                }
            }
            else
            {
                profileIndex = 2;
            }
        }
        else if (fps >= 90 && graphicsMemory >= 3000 && systemMemory >= 3000)
        {
            if (gpu.Contains("Mali"))
            {
                if (
                    gpu.Contains("G77") || gpu.Contains("G78") || gpu.Contains("G72") || gpu.Contains("G51")
                )
                {
                    profileIndex = 2;
                }
                else if (gpu.Contains("T"))
                {
                    profileIndex = 0;
                }
                else
                {
                    profileIndex = 1;
                }
            }
            else if (gpu.Contains("Adreno"))
            {
                if (
                    gpu.Contains("730") || gpu.Contains("650") || gpu.Contains("640") || gpu.Contains("620") || gpu.Contains("540") || gpu.Contains("512") || gpu.Contains("505")
                )
                {
                    profileIndex = 2;
                }
                else if (
                    gpu.Contains("509") || gpu.Contains("508") || gpu.Contains("506")
                )
                {
                    profileIndex = 0;
                }
                else
                {
                    profileIndex = 1;
                }
            }
            else
            {
                profileIndex = 2;
            }
        }
        else if (fps >= 60 && graphicsMemory >= 2000 && systemMemory >= 2000 && cpu_frequency >= 1500)
        {
            if (gpu.Contains("Mali"))
            {
                if (
                    gpu.Contains("G77") || gpu.Contains("G78") || gpu.Contains("G72") || gpu.Contains("G51")
                )
                {
                    profileIndex = 2;
                }
                else if (gpu.Contains("G57") || gpu.Contains("T"))
                {
                    profileIndex = 0;
                }
                else
                {
                    profileIndex = 1;
                }
            }
            else if (gpu.Contains("Adreno"))
            {
                if (
                    gpu.Contains("730") || gpu.Contains("512") || gpu.Contains("540") || gpu.Contains("640")
                )
                {
                    profileIndex = 2;
                }
                else
                {
                    profileIndex = 1;
                }
            }
            else
            {
                profileIndex = 1;
            }
        }
        else
        {
            profileIndex = 0;
        }

        // Going through SetManualProfile resets the hold times and leaves the checker paused.
        SetManualProfile(profileIndex);
    }

    /// <summary>
    /// AutoPerformance's measured average: checked only while adjustment is on, not paused and not
    /// holding a change.
    /// </summary>
    public void OnFPSMeasured(float average)
    {
        if (adjustProfileWithFPS && !adjustProfilePaused && !justChangedProfile)
            CheckFPSRange(average);
    }

    /// <summary>
    /// An average below profile 0's minimum goes straight to profile 0 and turns adjustment off.
    /// Otherwise the upward step is tested first, and the downward test reads the index that the
    /// upward step may already have changed. For example, with minimums of 20, 30 and 45 at index
    /// 1: an average of 50 moves to 2 if ContainsProfile accepts 2, and then 50 is not below 45, so
    /// the index stays there. An average of 25 drops to 0. Each change goes through
    /// SetManualProfile, which pauses the checker.
    /// </summary>
    private void CheckFPSRange(float average)
    {
        if (average < performanceTable.profiles[0].minFPS)
        {
            justChangedProfile = true;
            adjustProfileWithFPS = false;
            SetManualProfile(0);
            timesLowered = 0;
            return;
        }

        if (performanceTable.ContainsProfile(actualProfileIndex + 1))
        {
            if(average > performanceTable.profiles[actualProfileIndex + 1].minFPS)
            {
                SetManualProfile(actualProfileIndex + 1);
                justChangedProfile = true;
            }
        }

        if (performanceTable.ContainsProfile(actualProfileIndex - 1))
        {
            if (average < performanceTable.profiles[actualProfileIndex].minFPS)
            {
                SetManualProfile(actualProfileIndex - 1);
                justChangedProfile = true;
            }
        }
    }

    /// <summary>
    /// Uses real time, so the time scale has no effect. With the default of 30, FPS adjustment
    /// starts 30 seconds after StartMeasurement.
    /// </summary>
    IEnumerator WaitForAdjustInitialization()
    {
        yield return new WaitForSecondsRealtime(waitForInitialAdjustment);
        adjustProfileWithFPS = true;
        if(autoStartAutomaticProfile)
            AutoPerformance.Instance.StartMonitor();
    }
    /// <summary>
    /// Once a second, reports the current profile's name to PerformanceText. After a change it
    /// waits that profile's hold time before allowing checks again; with a base of 5, profile 2
    /// waits 15 seconds.
    /// </summary>
    IEnumerator WaitForStabilize()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(1f);
            PerformanceText.Instance.FinalLock(actualProfile.nameId);

            if (justChangedProfile)
            {
                yield return new WaitForSecondsRealtime(profilesTimer[actualProfileIndex]);
                justChangedProfile = false;
            }
        }
    }
    /// <summary>
    /// Polls the AutoPerformance on the object tagged "Performance" every 5 seconds. It unpauses
    /// the checker once that monitor is no longer paused, then clears its own handle.
    /// </summary>
    IEnumerator RestorePausedAdjustProfile()
    {
        while (GameObject.FindWithTag("Performance").GetComponent<AutoPerformance>().IsPaused())
        {
            yield return new WaitForSecondsRealtime(5f);
        }
        PausePerformanceChecker(false);
        RestorePausedAdjustProfile_Routine = null;
    }
    /// <summary>
    /// Every totalStabilizationTime seconds, tests whether the lower-cased active scene name
    /// contains "game". On the first such check in that scene, it re-applies the current profile
    /// and restarts measurement. Leaving the scene resets the flag, so the next entry triggers the
    /// restart again.
    /// </summary>
    IEnumerator WaitForTotalStabilization()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(totalStabilizationTime);
            if (SceneManager.GetActiveScene().name.ToLower().Contains("game"))
            {
                if (!waitedStartInit)
                {
                    waitedStartInit = true;
                    SetManualProfile(actualProfileIndex);
                    StartMeasurement();
                }
            }
            else
            {
                waitedStartInit = false;
            }
        }
    }
    /// <summary>
    /// Rewrites the hold times to 1×, 2× and 4× profileStabilizationTime, so 5 gives 5, 10 and 20
    /// seconds, and always returns 0.
    /// </summary>
    private int GetFinalProfile(float[] timerArray)
    {
        float halfStabilizationTime = profileStabilizationTime / 2f;
        profilesTimer[0] = halfStabilizationTime * 2;
        profilesTimer[1] = halfStabilizationTime * 4;
        profilesTimer[2] = halfStabilizationTime * 8;
        return 0;
    }
}
