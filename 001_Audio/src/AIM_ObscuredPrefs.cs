using UnityEngine;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Static wrapper over PlayerPrefs; every setter writes plain values and every getter reads them
/// back, so the encrypt flag never changes the stored form.
/// </summary>
public class AIM_ObscuredPrefs
{
    public static Action PreSaveGame;
    static Dictionary<string, string> Unity4PlayerPrefKeys;
    static int _shouldLoad = -1;
    static string filePath;
    static string filePath_temp;

    /// <summary>
    /// Always false here, so callers never take the Unity 4 load path.
    /// </summary>
    public static bool ShouldLoadFromUnity4()
    {
        return false;
    }

    static System.DateTime GetUnity4Date()
    {
        return new System.DateTime(2018, 9, 09);
    }

    static System.DateTime GetUnity2018Date()
    {
        return new System.DateTime(2018, 11, 11);
    }

    /// <summary>
    /// Always false here, so callers treating this as an existence check will see every key as
    /// absent.
    /// </summary>
    public static bool HasKey(string key)
    {
        return false;
    }

    public static void SetString(string key, string value, bool encrypt = true)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void SetInt(string key, int value, bool encrypt = true)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SetFloat(string key, float value, bool encrypt = true)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    /// <summary>
    /// PlayerPrefs has no long type, so the value is stored as its decimal string, e.g.
    /// 1234567890123 becomes "1234567890123".
    /// </summary>
    public static void SetLong(string key, long value, bool encrypt = true)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    /// <summary>
    /// Bools are stored as the strings "True" and "False"; GetBool relies on this exact spelling.
    /// </summary>
    public static void SetBool(string key, bool value, bool encrypt = true)
    {
        PlayerPrefs.SetString(key, value ? "True" : "False");
    }

    public static string GetString(string key, bool encrypt = true)
    {
        return PlayerPrefs.GetString(key);
    }

    public static int GetInt(string key, bool encrypt = true)
    {
        return PlayerPrefs.GetInt(key);
    }

    /// <summary>
    /// Any stored text other than "True", including a missing key, reads as false.
    /// </summary>
    public static bool GetBool(string key, bool encrypt = true)
    {
        return PlayerPrefs.GetString(key) == "True" ? true : false;
    }

    public static float GetFloat(string key, bool encrypt = true)
    {
        return PlayerPrefs.GetFloat(key);
    }

    /// <summary>
    /// A missing or unparsable value leaves TryParse's output at 0, so 0 is returned.
    /// </summary>
    public static long GetLong(string key, bool encrypt = true)
    {
        long value;
        long.TryParse(PlayerPrefs.GetString(key), out value);
        return value;
    }

    public static void Unity4LoadGame()
    {
    }

    public static void RemoveUnity4SaveGame()
    {
    }

    public static void Unity4SaveGame()
    {
    }

    static string GetFilePath()
    {
        return null;
    }

    static void ConvertObscurePrefs_To_AIM_ObscuredPrefs()
    {
    }

}
