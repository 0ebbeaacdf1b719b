using UnityEngine;
using System;

/// <summary>
/// Base for serialized data objects; the dirty flag is excluded from serialization.
/// </summary>
[System.Serializable]
public class DAO
{
    [System.NonSerialized]
    bool _dirty;

	public bool dirty
    {
        get
        {
            return false;
        }
        set
        {
        }
    }
}
