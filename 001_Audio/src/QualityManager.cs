using System;
using UnityEngine;

/// <summary>
/// Keeps the player's graphics quality choice (a performance profile index) in preferences.
/// </summary>
public class QualityManager : Singleton<QualityManager>
{
    public const string QualityKey = "graphics_quality";

    [Serializable]
    public class Preferences
    {
        public int quality;
    }

    Preferences preferences;

    /// <summary>
    /// Loads the saved choice; with none saved, GetPreferences returns null.
    /// </summary>
    public void Init_Preferences()
    {
        preferences = PlayerPrefs.HasKey(QualityKey) ? new Preferences { quality = PlayerPrefs.GetInt(QualityKey) } : null;
    }

    public Preferences GetPreferences()
    {
        return preferences;
    }

    public bool HasPreferences()
    {
        return preferences != null;
    }
}
