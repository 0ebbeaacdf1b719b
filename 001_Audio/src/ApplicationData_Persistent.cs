/*
 * Serializable record for application-level data whose save and load overrides do nothing, and
 * whose GetDataFromFile always reports false.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ApplicationData_Persistent : Data_Persistent
{
    public DAO_ApplicationData DAO;

    public ApplicationData_Persistent()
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
public class DAO_ApplicationData : DAO
{
    public AIMDateTime lastDateTime = new AIMDateTime();
    public int playedDays;
    public string applicationVersion;
    [SerializeField]
    private string _firstOpenedDate;

    public DAO_ApplicationData()
    {
    }

    public void SetLastTime(DateTime lastDateTime)
    {
        this.lastDateTime.SetDateTime(lastDateTime);
    }

    /// <summary>
    /// Held as the text of DateTime.ToBinary, which keeps the DateTime kind; an unset (null) field
    /// converts to 0 and reads back as DateTime.MinValue.
    /// </summary>
    public DateTime firstOpenedDate
    {
        get
        {
            return DateTime.FromBinary(Convert.ToInt64(_firstOpenedDate));
        }
        set
        {
            _firstOpenedDate = value.ToBinary().ToString();
        }
    }
}
