/*
 * Serializable ownership record for one blueprint whose Init and persistence overrides are empty,
 * so it holds state only in memory and GetDataFromFile always returns false.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Blueprint_Persistent : Data_Persistent
{
    public Blueprint_DAO DAO;

    public Blueprint_Persistent()
    {
    }

    public override void Init(int id)
    {
    }


    public Blueprint_Persistent(BlueprintID blueprintID) : base()
    {
    }

    public override void SetDataToFileAndCloud()
    {
    }

    public override void SetDataToFileFromString()
    {
    }

    public override bool GetDataFromFile()
    {
        return false;
    }

    public override void SetPlayerPref()
    {
    }
}

[System.Serializable]
public class Blueprint_DAO : DAO
{
    public BlueprintID blueprint;
    [SerializeField]
    bool _owned;
    public bool owned
    {
        get
        {
            return _owned;
        }
        set
        {
            _owned = value;
        }
    }

    public Blueprint_DAO()
    {
    }

    /// <summary>
    /// The blueprint enum's integer value is the record's ID, which Data_Persistent.AddKeyToByte
    /// writes as the key.
    /// </summary>
    public override int GetID()
    {
        return (int)blueprint;
    }
}
