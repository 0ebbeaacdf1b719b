using UnityEngine;
using System;
using System.Security;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// Base for a persistent record holding a DAO; subclasses decide how it is written to file and
/// cloud, read back, and mirrored into preferences.
/// </summary>
[System.Serializable]
public class Data_Persistent
{
    /// <summary>
    /// Integer form of the record's enum id, letting a subclass be initialised from a plain int.
    /// </summary>
    public int enum_intValue;
    public DAO genericDAO;

    DESCryptoServiceProvider cryptic = null;

    DESCryptoServiceProvider SetCrypt()
    {
        return null;
    }

    byte[] key()
    {
        return null;
    }

    byte[] iv()
    {
        return null;
    }

    public virtual void Init(int id)
    {
    }

    public virtual void ResetDirty()
    {
    }

    public virtual void SetDataToFileAndCloud()
    {
    }

    public virtual void SetDataToFileAndCloud<T>(string optionalString = "") where T : DAO
    {
    }

    /// <summary>
    /// Generic checks and writes are constrained to DAO types so one code path serves every record
    /// kind.
    /// </summary>
    public virtual bool CheckWritedData<T>(string filename) where T : DAO
    {
        return false;
    }

    public virtual void SetDataToFileFromString()
    {
    }

    public virtual void SetDataToFileFromString<T>(string optionalString = "") where T : DAO
    {
    }

    public virtual bool GetDataFromFile()
    {
        return false;
    }

    /// <summary>
    /// Fills the caller's DAO by reference; the bool result reports whether a value was read.
    /// </summary>
    public virtual bool GetDataFromFile<T>(ref T tDAO, string optionalString = "") where T : DAO
    {
        return false;
    }

    public virtual void SetPlayerPref()
    {
    }

    public virtual string GetFilePath()
    {
        return null;
    }

    private byte[] GetByteArrayFromStream(Stream input)
    {
        return null;
    }
}
