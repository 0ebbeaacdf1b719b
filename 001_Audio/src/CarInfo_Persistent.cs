/*
 * Saves one car's record twice, as a binary object under serializationPrefKey and as an XML file
 * under prefKey, and loads it back from the XML file.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CarInfo_Persistent : Data_Persistent
{
    public CarInfo_DAO carInfoDAO;

    public CarInfo_Persistent()
    {

    }

    public override void Init(int _carid)
    {
        CarID carID = (CarID)_carid;
        Init(carID);
    }

    public CarInfo_Persistent(CarID _carid) : base()
    {
        Init(_carid);
    }

    public override void SetDataToFileAndCloud()
    {
        SetPlayerPref();
        FileHandler.PlayerDataToXMLFile(prefKey, carInfoDAO);
        base.SetDataToFileAndCloud();
    }

    public override void SetDataToFileFromString()
    {
        SetPlayerPref();
        FileHandler.PlayerDataToXMLFile(prefKey, carInfoDAO);
        base.SetDataToFileFromString();
    }

    public override bool GetDataFromFile()
    {
        // Reads the XML first; the returned bool is the base check of whether that XML file
        // exists.
        this.carInfoDAO = (CarInfo_DAO)FileHandler.XMLFileToPlayerData(prefKey, typeof(CarInfo_DAO));
        return base.GetDataFromFile();
    }

    /// <summary>
    /// Keys the record from the type name: a CarID of value 3 gives prefKey "CarInfo_Persistent3"
    /// and "CarInfo_Persistent3_bin". It then replaces carInfoDAO with a fresh one from CarFactory,
    /// so calling it again discards loaded data.
    /// </summary>
    internal void Init(CarID carID)
    {
        base.Init((int)carID);
        this.carInfoDAO = CarFactory.CreateNewCarInfo(carID);
    }

    public override void SetPlayerPref()
    {
        BinarySerializer.SaveObjectToDisk_2(carInfoDAO, serializationPrefKey);
    }
}
