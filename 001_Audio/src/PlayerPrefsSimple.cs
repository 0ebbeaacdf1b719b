using UnityEngine;

/// <summary>
/// Concrete PlayerPrefsController whose typed getters and setters each use a string key.
/// </summary>
public class PlayerPrefsSimple : PlayerPrefsController
{

    public override void SetFloat(string key, float value){}

    public override void SetInt(string key, int value){}

    public override void SetString(string key, string value){}

    public override void SetBool(string key, bool value){}

    public override float GetFloat(string key, float defaultValue){ return default(float); }

    public override int GetInt(string key, int defaultValue){ return default(int); }

    /// <summary>
    /// Overload without a default value, used when the caller supplies no fallback.
    /// </summary>
    public override int GetInt(string key) { return default(int); }

    public override string GetString(string key, string defaultValue){ return null; }

    public override string GetString(string key){ return null; }

    public override bool GetBool(string key, bool value){ return false; }

    public override bool HasKey(string key){ return false; }

    /// <summary>
    /// Maps a plain key to the key form used for storage.
    /// </summary>
    public override string EncryptedKey(string key){ return null; }
    
}
