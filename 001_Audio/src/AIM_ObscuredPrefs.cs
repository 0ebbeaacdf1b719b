/*
 * Stores game values in Unity PlayerPrefs and mirrors every value written through its setters into
 * an in-memory map of key to kind letter plus text. Unity4SaveGame writes that map to a text file
 * under the persistent data path. Unity4LoadGame reads such a file back and replays each entry
 * into PlayerPrefs with its original type. Longs and bools go through PlayerPrefs as strings, so
 * their getters parse text. GetFilePath must run before filePath or filePath_temp are read, and
 * ShouldLoadFromUnity4 and Unity4SaveGame both call it first.
 */
using UnityEngine;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

public class AIM_ObscuredPrefs
{
    /// <summary>
    /// Invoked at the start of Unity4SaveGame, before the map is read, so handlers can still call
    /// the setters and have their values written.
    /// </summary>
    public static Action PreSaveGame;
    /// <summary>
    /// Null until the first setter or load; each value carries its kind letter in front, so
    /// SetInt("coins", 5) keeps "i5".
    /// </summary>
    static Dictionary<string, string> Unity4PlayerPrefKeys;
    static int _shouldLoad = -1;
    static string filePath;
    static string filePath_temp;

    /// <summary>
    /// True while the Unity 4 prefs file is on disk.
    /// </summary>
    public static bool ShouldLoadFromUnity4()
    {
        _shouldLoad = File.Exists(GetFilePath()) ? 1 : 0;
        return _shouldLoad == 1;
    }

    static System.DateTime GetUnity4Date()
    {
        return new System.DateTime(2018, 9, 09);
    }

    static System.DateTime GetUnity2018Date()
    {
        return new System.DateTime(2018, 11, 11);
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void SetString(string key, string value, bool encrypt = true)
    {
        PlayerPrefs.SetString(key, value);
        KeepUnity4Key(key, "s", value);
    }

    public static void SetInt(string key, int value, bool encrypt = true)
    {
        PlayerPrefs.SetInt(key, value);
        KeepUnity4Key(key, "i", value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SetFloat(string key, float value, bool encrypt = true)
    {
        PlayerPrefs.SetFloat(key, value);
        KeepUnity4Key(key, "f", value.ToString("R", CultureInfo.InvariantCulture));
    }

    public static void SetLong(string key, long value, bool encrypt = true)
    {
        // Kept with kind "s", so a load restores a long as a string, which GetLong then parses.
        PlayerPrefs.SetString(key, value.ToString());
        KeepUnity4Key(key, "s", value.ToString());
    }

    public static void SetBool(string key, bool value, bool encrypt = true)
    {
        PlayerPrefs.SetString(key, value ? "True" : "False");
        KeepUnity4Key(key, "s", value ? "True" : "False");
    }

    public static string GetString(string key, bool encrypt = true)
    {
        return PlayerPrefs.GetString(key);
    }

    public static int GetInt(string key, bool encrypt = true)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static bool GetBool(string key, bool encrypt = true)
    {
        // Any stored text other than exactly "True", including that of a missing key, reads as
        // false.
        return PlayerPrefs.GetString(key) == "True" ? true : false;
    }

    public static float GetFloat(string key, bool encrypt = true)
    {
        return PlayerPrefs.GetFloat(key);
    }

    public static long GetLong(string key, bool encrypt = true)
    {
        long value;
        // TryParse leaves value at 0 when the text is missing or not a number, so 0 is the
        // fallback.
        long.TryParse(PlayerPrefs.GetString(key), out value);
        return value;
    }

    /// <summary>
    /// Every key set is kept with its kind (s, i, f) and stored text, since PlayerPrefs cannot list
    /// its keys; Unity4SaveGame writes them out.
    /// </summary>
    static void KeepUnity4Key(string key, string kind, string value)
    {
        if (Unity4PlayerPrefKeys == null) Unity4PlayerPrefKeys = new Dictionary<string, string>();
        // The indexer overwrites, so setting a key twice keeps only its last value.
        Unity4PlayerPrefKeys[key] = kind + value;
    }

    /// <summary>
    /// Reads the Unity 4 prefs file (one key=value line each) into Unity4PlayerPrefKeys and
    /// copies the values into the prefs.
    /// </summary>
    public static void Unity4LoadGame()
    {
        if (!ShouldLoadFromUnity4()) return;
        foreach (string line in File.ReadAllLines(filePath))
        {
            // Splits at the first '='; lines without one, or with an empty key (split 0), are
            // skipped. A saved line "coins=i5" keeps "i5" under "coins".
            int split = line.IndexOf('=');
            if (split > 0) KeepUnity4Key(line.Substring(0, split), "", line.Substring(split + 1));
        }
        ConvertObscurePrefs_To_AIM_ObscuredPrefs();
    }

    public static void RemoveUnity4SaveGame()
    {
        File.Delete(GetFilePath());
        _shouldLoad = 0;
    }

    /// <summary>
    /// Raises PreSaveGame, then writes every kept key to a temporary file that replaces the prefs
    /// file.
    /// </summary>
    public static void Unity4SaveGame()
    {
        if (PreSaveGame != null) PreSaveGame();
        StringBuilder text = new StringBuilder();
        if (Unity4PlayerPrefKeys != null)
            foreach (KeyValuePair<string, string> pair in Unity4PlayerPrefKeys) text.Append(pair.Key).Append('=').Append(pair.Value).Append('\n');
        GetFilePath();
        // Writing to the temporary file first means a failed write leaves the existing prefs file
        // untouched; Copy then overwrites it.
        File.WriteAllText(filePath_temp, text.ToString());
        File.Copy(filePath_temp, filePath, true);
        File.Delete(filePath_temp);
        _shouldLoad = 1;
    }

    static string GetFilePath()
    {
        filePath = Path.Combine(Application.persistentDataPath, "Unity4PlayerPrefs.txt");
        filePath_temp = filePath + ".tmp";
        return filePath;
    }

    static void ConvertObscurePrefs_To_AIM_ObscuredPrefs()
    {
        foreach (KeyValuePair<string, string> pair in Unity4PlayerPrefKeys)
        {
            string value = pair.Value.Substring(1);
            // The first character picks the type: 'i' and 'f' parse with the invariant culture
            // used when saving, and anything else, such as "s", stays a string. For example "f1.5"
            // becomes SetFloat(key, 1.5).
            if (pair.Value[0] == 'i') PlayerPrefs.SetInt(pair.Key, int.Parse(value, CultureInfo.InvariantCulture));
            else if (pair.Value[0] == 'f') PlayerPrefs.SetFloat(pair.Key, float.Parse(value, CultureInfo.InvariantCulture));
            else PlayerPrefs.SetString(pair.Key, value);
        }
    }

}
