/*
 * Adds a dirty flag to records; [NonSerialized] keeps it out of saved data.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DAO : Data_Persistent
{
    [System.NonSerialized]
    bool _dirty;

	public bool dirty
    {
        get
        {
            return _dirty;
        }
        set
        {
            _dirty = value;
        }
    }
}
