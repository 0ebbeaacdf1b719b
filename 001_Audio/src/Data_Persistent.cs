using UnityEngine;
using System;
using System.Collections;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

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

    /// <summary>
    /// Keys of the record in preferences and files, set by Init.
    /// </summary>
    public int slot;
    public string id;
    public string prefKey;
    public string serializationPrefKey;

    protected bool securityKeysInited;
    protected bool _DataSet;
    protected byte[] _bytesListPP;
    protected string _objectIDPP;

    public bool HasDataSet
    {
        get { return _DataSet; }
        set { _DataSet = value; }
    }

    [NonSerialized]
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

    /// <summary>
    /// The save file of the record's kind: every record of a kind goes to the same file.
    /// </summary>
    public string SavefileName
    {
        get { return GetType().Name + ".sav"; }
    }

    public virtual int GetID()
    {
        return enum_intValue;
    }

    /// <summary>
    /// The record as bytes: its key, then its values.
    /// </summary>
    public byte[] GetRawDataByteArray()
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        AddKeyToByte(writer);
        AddValuesToByte(writer);
        writer.Flush();
        return stream.ToArray();
    }

    public virtual void AddKeyToByte(BinaryWriter writer)
    {
        writer.Write(GetID());
    }

    /// <summary>
    /// Every serialized field of the record, private ones included (the [Serializable] rules).
    /// </summary>
    public virtual void AddValuesToByte(BinaryWriter writer)
    {
        MemoryStream values = new MemoryStream();
        new DataContractSerializer(GetType()).WriteObject(values, this);
        writer.Write(Encoding.UTF8.GetString(values.ToArray()));
    }

    public virtual void RecreateKeyFromByte(Stream input)
    {
        enum_intValue = new BinaryReader(input, Encoding.UTF8, true).ReadInt32();
    }

    /// <summary>
    /// Reads values written by AddValuesToByte into this record; its non-serialized fields stay.
    /// </summary>
    public virtual void RecreateValuesFromByte(Stream input)
    {
        string values = new BinaryReader(input, Encoding.UTF8, true).ReadString();
        object read = new DataContractSerializer(GetType()).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(values)));
        for (Type type = GetType(); type != typeof(object); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsNotSerialized) field.SetValue(this, field.GetValue(read));
            }
        }
    }

    /// <summary>
    /// Keys the record under its kind and id.
    /// </summary>
    public virtual void Init(int id)
    {
        Init(GetType().Name, id);
    }

    public virtual void Init(string key, int id)
    {
        enum_intValue = id;
        this.id = key + id;
        prefKey = this.id;
        serializationPrefKey = this.id + "_bin";
        _objectIDPP = this.id;
    }

    /// <summary>
    /// Save routines run on the persistent object that holds the managers, so a scene change does
    /// not stop them.
    /// </summary>
    protected Coroutine StartCoroutine(IEnumerator routine)
    {
        return UnityEngine.Object.FindObjectOfType<Persistent>().StartCoroutine(routine);
    }

    /// <summary>
    /// The record's DAO (the subclass's DAO field, else genericDAO) as JSON, then into preferences.
    /// </summary>
    protected IEnumerator SetDataToFileAndCloudRoutine()
    {
        object dao = GetType().GetField("DAO")?.GetValue(this) ?? genericDAO;
        _bytesListPP = Encoding.UTF8.GetBytes(JsonUtility.ToJson(dao));
        yield return null;
        SetPlayerPref();
    }

    protected string GetDataFromPlayerPref()
    {
        return DataHolderPlayerPref.GetData(id);
    }

    protected byte[] Decrypt(byte[] data)
    {
        using (ICryptoTransform decryptor = SetCrypt().CreateDecryptor(key(), iv()))
        {
            return decryptor.TransformFinalBlock(data, 0, data.Length);
        }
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

    /// <summary>
    /// Whether the record's file was there to read.
    /// </summary>
    public virtual bool GetDataFromFile()
    {
        return File.Exists(GetFilePath());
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
        return FileHandler.GetXMLPath(prefKey);
    }

    private byte[] GetByteArrayFromStream(Stream input)
    {
        return null;
    }
}
