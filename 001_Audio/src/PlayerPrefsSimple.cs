/*
 * Implements the PlayerPrefsController calls by passing them straight to Unity's PlayerPrefs, with
 * keys unchanged. PlayerPrefs has no boolean type, so booleans are kept as ints, 1 for true and 0
 * for false.
 */
using UnityEngine;

public class PlayerPrefsSimple : PlayerPrefsController
{

    public override void SetFloat(string key, float value){ PlayerPrefs.SetFloat(key, value); }

    public override void SetInt(string key, int value){ PlayerPrefs.SetInt(key, value); }

    public override void SetString(string key, string value){ PlayerPrefs.SetString(key, value); }

    public override void SetBool(string key, bool value){ PlayerPrefs.SetInt(key, value ? 1 : 0); }

    public override float GetFloat(string key, float defaultValue){ return PlayerPrefs.GetFloat(key, defaultValue); }

    public override int GetInt(string key, int defaultValue){ return PlayerPrefs.GetInt(key, defaultValue); }

    /// <summary>
    /// Unity returns 0 here when the key is missing.
    /// </summary>
    public override int GetInt(string key) { return PlayerPrefs.GetInt(key); }

    public override string GetString(string key, string defaultValue){ return PlayerPrefs.GetString(key, defaultValue); }

    public override string GetString(string key){ return PlayerPrefs.GetString(key); }

    /// <summary>
    /// Any stored int other than 1 reads as false; a missing key falls back to the default, first
    /// turned into 1 or 0.
    /// </summary>
    public override bool GetBool(string key, bool value){ return PlayerPrefs.GetInt(key, value ? 1 : 0) == 1; }

    public override bool HasKey(string key){ return PlayerPrefs.HasKey(key); }

    /// <summary>
    /// Maps a plain key to the key form used for storage; these prefs are plain, so the key is kept.
    /// </summary>
    public override string EncryptedKey(string key){ return key; }
    
}
