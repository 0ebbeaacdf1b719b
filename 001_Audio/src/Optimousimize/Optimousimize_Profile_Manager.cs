using System;
using UnityEngine;

namespace Optimousimize
{
    /// <summary>
    /// The debug HUD's front to PerformanceManager: it keeps no profiles, it applies the manager's
    /// and passes on its profile changes and each measured frame rate.
    /// </summary>
    public class Optimousimize_Profile_Manager : Singleton<Optimousimize_Profile_Manager>
    {
        public enum AutoProfileSetup
        {
            UseLastProfile
        }

        [Serializable]
        public class ScreenQualityProfileManager
        {
            public Color auto;
            public Color low;
            public Color medium;
            public Color full;
            public Color snowflake;
        }

        public static event Action OnProfileChanged;
        public static event Action<float> OnFPSCalculated;

        public AutoProfileSetup autoProfileSetup;
        public ScreenQualityProfileManager screenQualityProfileManager;
        public Profile currentProfile { get; private set; }

        void OnEnable()
        {
            PerformanceManager.OnPerformanceProfileChanged += ProfileChanged;
            AutoPerformance.OnFPSMeasured += FPSCalculated;
        }

        void OnDisable()
        {
            PerformanceManager.OnPerformanceProfileChanged -= ProfileChanged;
            AutoPerformance.OnFPSMeasured -= FPSCalculated;
        }

        /// <summary>
        /// Low, Medium and Full set the table's profile 0, 1 and 2 by hand.
        /// </summary>
        public void ApplyPerformanceProfile(Profile profile)
        {
            currentProfile = profile;
            PerformanceManager.Instance.SetManualProfile(profile - Profile.Low);
        }

        /// <summary>
        /// Hands the profile to the frame-rate adjustment.
        /// </summary>
        public void ApplyAutoProfile()
        {
            currentProfile = Profile.Auto;
            PerformanceManager.Instance.StartMeasurement();
            ProfileChanged();
        }

        void ProfileChanged()
        {
            OnProfileChanged?.Invoke();
        }

        void FPSCalculated(float average)
        {
            OnFPSCalculated?.Invoke(average);
        }
    }
}
