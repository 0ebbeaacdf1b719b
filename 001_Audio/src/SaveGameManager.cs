using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;

public class ManagerSaveGame : Singleton<ManagerSaveGame>
{
    public List<Data_Persistent> persistent_CarInfo = new List<Data_Persistent>();
    public List<Data_Persistent> persistent_ChallengeInfo = new List<Data_Persistent>();
    public List<Data_Persistent> persistent_RewardDailyInfo = new List<Data_Persistent>();
    public List<Data_Persistent> persistent_BlueprintInfo = new List<Data_Persistent>();
    public Data_Persistent persistent_PlayerInfo = new Data_Persistent();
    public Data_Persistent persistent_ApplicationData = new Data_Persistent();
    public Data_Persistent persistent_RewardDistanceInfo = new Data_Persistent();
    public Data_Persistent persistent_RewardTimeInfo = new Data_Persistent();


  
    [NonSerialized] public Action PreSaveStage = null;
    public static Action SaveGameSystemReady = null;
    public static Action Post_SaveGameSystemReady = null;
    public static bool ShouldSave {get; private set; }
    [NonSerialized]private WaitForSecondsRealtime preSaveWait = new WaitForSecondsRealtime(.3f);
    public static string USE_CLOUD_KEY = "SaveCloudEnabled";
    public bool gameLoaded = false;
    public static Action GameLoaded;

    public bool useCloud = false;

    /// <summary>
    /// Whether the player has finished the qualifier; until then the back key keeps the action it runs.
    /// </summary>
    public bool hasFinishQualify;

    /// <summary>
    /// Gems, experience and fire points the pause screen shows; the fire gift shows in the pause
    /// while showFireGiftInPause holds.
    /// </summary>
    public int playerGem;
    public int playerXP;
    public int firePointCollected;
    public bool showFireGiftInPause;
    
    private List<string> errorsLoadingSaveData = new List<string>();
    private IEnumerator SaveGameRoutine;
    
    public override void Awake()
    {
        base.Awake();
        
        Initialize();
        ShouldSave = false;
        SaveGameSystemReady = EnableSaveGameSystem;

        #if UNITY_EDITOR
        SaveGameSystemReady();
        #endif
    }
    
    void Initialize()
    {
        persistent_CarInfo.Clear();
        persistent_ChallengeInfo.Clear();
        persistent_RewardDailyInfo.Clear();
        persistent_BlueprintInfo.Clear();
        persistent_PlayerInfo = new PlayerInfo_DAO();
        persistent_ApplicationData = new Data_Persistent();
        persistent_RewardDistanceInfo = new Data_Persistent();
        persistent_RewardTimeInfo = new Data_Persistent();
    }

    void OnApplicationQuit()
    {
        if (gameLoaded)
        {
            SaveGameLastOportunity();
        }
    }

    void OnApplicationFocus(bool focus)
    {
#if UNITY_EDITOR
        if (focus == false) return;
#endif
        if (gameLoaded)
        {
            SaveGameLastOportunity();
        }
    }
    
    private void LoadGame()
    {
        errorsLoadingSaveData.Clear();
        gameLoaded = true;
            
        LoadGame_GenericInfo<PlayerInfo_DAO> ();
        LoadGame_GenericInfo<TimeReward_DAO> ();
        LoadGame_GenericInfo<Blueprint_DAO> ();
        LoadGame_GenericInfo<ChallengeInfo_DAO> ();
        LoadGame_GenericInfo<CarInfo_DAO> ();
        LoadGame_GenericInfo<DailyRewardInfo_DAO> ();

        LoadGame_GenericInfo<DistanceRewardInfo_DAO>();
        LoadGame_GenericInfo<DataStoreInfo_DAO>();
        LoadGame_GenericInfo<DataStoreInfo_DAO>(new int[] {2, 3, 4, 5, 6});

        
        LoadGame_GenericInfo<TutorialInfo_DAO>();

        

        
        if(GameLoaded!= null)
        {
            GameLoaded();
        }
    }
    

    public void EnableSaveGameSystem()
    {
        LoadGame();
    }


    public void SaveGame(bool fromCloud = false)
    {
        if (ShouldSave == false)
        {
            if (PreSaveStage != null) PreSaveStage();
            StartCoroutine(SaveGameRoutine = SaveGameIngame(fromCloud));
        }
    }
    

    /// <summary>
    /// The cloud game's records go to their save files and the game is read from them again.
    /// </summary>
    public void SaveGameToFileFromCloud([Optional]Action actionAfterSave)
    {
        foreach (CloudCustomData.CustomPair pair in CloudManager.instance.currentData.cloudCustomDictionary)
        {
            File.WriteAllBytes(Application.persistentDataPath + "/" + pair.key, pair.data);
        }
        Initialize();
        LoadGame();
        actionAfterSave?.Invoke();
    }
    
    private IEnumerator SaveGameIngame(bool fromCloud = false)
    {
        ShouldSave = true;
         
        SaveGame_PersistentInfo(persistent_CarInfo, fromCloud);
        SaveGame_PersistentInfo(persistent_ChallengeInfo, fromCloud);
        SaveGame_PersistentInfo(persistent_RewardDailyInfo, fromCloud);
        SaveGame_PersistentInfo(persistent_BlueprintInfo, fromCloud);
        SaveGame_PersistentInfo(persistent_PlayerInfo, fromCloud);
        SaveGame_PersistentInfo(persistent_RewardDistanceInfo, fromCloud);
        SaveGame_PersistentInfo(persistent_RewardTimeInfo, fromCloud);
        SaveGame_PersistentInfo(Instance.GetPersistent<DataStoreInfo_DAO>(), fromCloud);
        SaveGame_PersistentInfo(Instance.GetPersistentByID<DataStoreInfo_DAO>(2), fromCloud);
        SaveGame_PersistentInfo(Instance.GetPersistentByID<DataStoreInfo_DAO>(3), fromCloud);
        SaveGame_PersistentInfo(Instance.GetPersistentByID<DataStoreInfo_DAO>(4), fromCloud);
        SaveGame_PersistentInfo(Instance.GetPersistentByID<DataStoreInfo_DAO>(5), fromCloud);
        SaveGame_PersistentInfo(Instance.GetPersistentByID<DataStoreInfo_DAO>(6), fromCloud);

        SaveGame_PersistentInfo(Instance.GetPersistent<TutorialInfo_DAO>(), fromCloud);
        if (useCloud && CloudManager.instance != null) CloudManager.instance.LaunchOnSave();


        #if UNITY_2018_3_OR_NEWER
                PlayerPrefs.SetInt("software_0xvF3HZ66BC9x42245b3730896501m9ac./2\\#2GjWCF]whj_7:G+f2xG923x4wtC2G0vx2Uz#2GjWC", useCloud ? 1 : 0);
                PlayerPrefs.SetInt("hardware_0xc2x?>1_4u24tDsC4f2i2ax74f24l4^#2GjWCo@rv29234b_v23iB428xm3o*cd0}1W}#2GjWC",  useCloud ? 1 : 0);
        #else
                ManageCrypto.SaveEncrypted("software_0xv F3HZ66 BC9x42245b3730896501m9ac./2\\#2GjWCF]whj_7:G+f2xG923x4wtC2G0vx2Uz#2GjWC", (useCloud ? 1 : 0).ToString(), true);
                ManageCrypto.SaveEncrypted("hardware_0xc2x?>1_ 4u24tDsC 4f2i 2ax74 f24l4^#2GjWCo @rv2923 4b_v2 3iB42 8xm3o *cd0} 1W}#2GjWC", (useCloud ? 1 : 0).ToString(), true);
        #endif

        yield return preSaveWait;         
        if (PreSaveStage != null) PreSaveStage();
        
            
        
        yield return null;
        ShouldSave = false;
        yield break;
   
    }

    private void SaveGameLastOportunity()
    {
        SaveGame();
    }
    

    /// <summary>
    /// A car with no record is locked.
    /// </summary>
    public bool IsCarUnlocked(CarID carID)
    {
        CarInfo_DAO car = GetPersistentByID<CarInfo_DAO>((int)carID);
        return car != null && car.carUnlockedFlag;
    }

    public void UnlockCar(CarID carID)
    {
        CarInfo_DAO car = GetPersistentByID<CarInfo_DAO>((int)carID);
        if (car == null)
        {
            car = CarFactory.CreateNewCarInfo(carID);
            Add_PersitentData(car);
        }
        car.carUnlockedFlag = true;
        if (CarInfo_DAO.CarUnlocked != null) CarInfo_DAO.CarUnlocked(carID);
        BrireVio.Events.Subscriptions.CarUnlocked.Raise();
    }

    public int GetNumberCarsUnlocked()
    {
        return persistent_CarInfo.FindAll(car => ((CarInfo_DAO)car).carUnlockedFlag).Count;
    }

    public void RegisterError<T>(string optionalString = "")
    {
        errorsLoadingSaveData.Add(typeof(T).ToString() + optionalString);
    }

    public bool IsErrorOnLoading<T>(string optionalString = "")
    {
        return errorsLoadingSaveData.Contains(typeof (T).ToString () + optionalString);
    }

    #region GENERIC_SAVE_METHODS
    public void Add_PersitentData<T_Data>(T_Data persistentData)
        where T_Data : Data_Persistent
    {
        if (persistentData is ChallengeInfo_DAO)
        {
            persistent_ChallengeInfo.Add(persistentData);
        }
        else if (persistentData is CarInfo_DAO)
        {
            persistent_CarInfo.Add(persistentData);
        }
        else if (persistentData is Blueprint_DAO)
        {
            persistent_BlueprintInfo.Add(persistentData);
        }
        else if (persistentData is DailyRewardInfo_DAO)
        {
            persistent_RewardDailyInfo.Add(persistentData);
        }
        else if (persistentData is PlayerInfo_DAO)
        {
            persistent_PlayerInfo = persistentData as PlayerInfo_DAO;
        }
    }

    public T_Data GetPersistent<T_Data>() where T_Data : Data_Persistent
    {
        int index;
        if (typeof (T_Data) == typeof (PlayerInfo_DAO))
        {
            return persistent_PlayerInfo as T_Data;
        }
        
        if (typeof (T_Data) == typeof (DAO_ApplicationData))
        {
            return persistent_ApplicationData as T_Data;
        }

        if (typeof (T_Data) == typeof (DistanceRewardInfo_DAO))
        {
            return persistent_RewardDistanceInfo as T_Data;
        }
        
        if (typeof(T_Data) == typeof(RewardsInfo_DAO))
        {
            return persistent_RewardTimeInfo as T_Data;
        }
        
        if (typeof (T_Data) == typeof (CarInfo_DAO))
            index = Instance.persistent_CarInfo.FindIndex(obj => (T_Data) obj != null);
        else if (typeof (T_Data) == typeof (DailyRewardInfo_DAO))
            index = Instance.persistent_RewardDailyInfo.FindIndex(obj => (T_Data) obj != null);
        else if (typeof (T_Data) == typeof (Blueprint_DAO))
            index = Instance.persistent_BlueprintInfo.FindIndex(obj => (T_Data) obj != null);
        else
        {
            index = Instance.persistent_ChallengeInfo.FindIndex(obj => obj is T_Data);
        }

        if (index == -1) return default(T_Data);
        if (typeof (T_Data) == typeof (CarInfo_DAO))
            return Instance.persistent_CarInfo[index] as T_Data;

        if (typeof (T_Data) == typeof (DailyRewardInfo_DAO))
            return Instance.persistent_RewardDailyInfo[index] as T_Data;

        if (typeof (T_Data) == typeof (Blueprint_DAO))
            return Instance.persistent_BlueprintInfo[index] as T_Data;
        else
        {
           return Instance.persistent_ChallengeInfo[index] as T_Data;
        }


    }

    public T_Data GetPersistentByID<T_Data>(int iD) where T_Data : Data_Persistent
    {
        if (typeof (T_Data) == typeof (DAO_ApplicationData))
        {
            return persistent_ApplicationData as T_Data;
        }

        if (typeof (T_Data) == typeof (DistanceRewardInfo_DAO))
        {
            return persistent_RewardDistanceInfo as T_Data;
        }

        int index;
        if (typeof (T_Data) == typeof (CarInfo_DAO))
            index = persistent_CarInfo.FindIndex(obj => obj.GetID () == iD);
        else if (typeof (T_Data) == typeof (DailyRewardInfo_DAO))
            index = persistent_RewardDailyInfo.FindIndex(obj => obj.GetID () == iD);
        else
            index = persistent_BlueprintInfo.FindIndex(obj => obj.GetID () == iD);

        if (index == -1) return default(T_Data);
        if (typeof (T_Data) == typeof (CarInfo_DAO))
            return persistent_CarInfo[index] as T_Data;

        if (typeof (T_Data) == typeof (DailyRewardInfo_DAO))
            return persistent_RewardDailyInfo[index] as T_Data;

        return persistent_BlueprintInfo[index] as T_Data;
    }

    private void LoadGame_GenericInfo<T_Data>()
        where T_Data : Data_Persistent, new()
    {
        T_Data newData = new T_Data();
        string path = Application.persistentDataPath + "/" + newData.SavefileName;
        if (File.Exists(path))
        {
            try
            {
                if (newData is ChallengeInfo_DAO || newData is CarInfo_DAO || newData is Blueprint_DAO || newData is DailyRewardInfo_DAO)
                {
                    // A list kind: one Base64 record a line.
                    foreach (string line in File.ReadAllLines(path))
                    {
                        T_Data record = new T_Data();
                        MemoryStream recordStream = new MemoryStream(Convert.FromBase64String(line));
                        record.RecreateKeyFromByte(recordStream);
                        record.RecreateValuesFromByte(recordStream);
                        Add_PersitentData(record);
                    }
                    return;
                }
                string stored = File.ReadAllText(path);
                MemoryStream _stream = new MemoryStream(Convert.FromBase64String(stored.Contains(":") ? ManageCrypto.DecryptFromStore(stored) : stored));
                newData.RecreateKeyFromByte(_stream);
                newData.RecreateValuesFromByte(_stream);
            }
            catch (Exception)
            {
                RegisterError<T_Data>();
                newData = new T_Data();
            }
        }

        if(typeof(T_Data) == typeof(PlayerInfo_DAO))
        {
            persistent_PlayerInfo = newData;
            // No player record to load: this is the player's first session.
            PlayerInfo_Persistent.firstSession = !File.Exists(path);
        }
        if (typeof (T_Data) == typeof (DAO_ApplicationData))
        {
            persistent_ApplicationData = newData;
        }
        if (typeof(T_Data) == typeof(TimeReward_DAO))
        {
            persistent_RewardTimeInfo = newData;
        }

        if (typeof(T_Data) == typeof (DistanceRewardInfo_DAO))
        {
            persistent_RewardDistanceInfo = newData;
        }
        

    }
    
    private void LoadGame_GenericInfo<T_Data>(int[] ids)
        where T_Data : Data_Persistent, new()
    {
        for (int i = 0; i < ids.Length; i++)
        {
            T_Data newData = new T_Data();
        }
    }

    private void SaveGame_PersistentInfo(Data_Persistent persistent_Info, bool fromCloud = false)
    {
        if (persistent_Info == null) return;

        byte[] rawData
            = persistent_Info.GetRawDataByteArray();
        AddToCloudData(persistent_Info.SavefileName, Convert.ToBase64String(rawData));

        StreamWriter _streamWriterCloudInfo = null;
        if (fromCloud)
        {

#if UNITY_2018_3_OR_NEWER
            string path = Application.persistentDataPath + "/" + persistent_Info.SavefileName;
            _streamWriterCloudInfo = new StreamWriter(path, false);
#else
            string path = Application.persistentDataPath + "/" + persistent_Info.SavefileName;
            _streamWriterCloudInfo = new StreamWriter(path, false);
#endif

            _streamWriterCloudInfo.Write(Convert.ToBase64String(rawData));
            _streamWriterCloudInfo.Close();
        }
        else
        {

#if UNITY_2018_3_OR_NEWER
            string path = Application.persistentDataPath + "/" + persistent_Info.SavefileName;

            StreamWriter _stream = new StreamWriter(path);

            var key = ManageCrypto.CreateXmlKey();
            ManageCrypto.AddKey(key);

            var encryptedToStore = ManageCrypto.EncryptToStore(Convert.ToBase64String(rawData), key);

            _stream.Write(encryptedToStore);
            _stream.Close();


#else
            ManageCrypto.SaveEncrypted(persistent_Info.SavefileName, Convert.ToBase64String(rawData));
#endif
        }
    }

    private void SaveGame_PersistentInfo(List<Data_Persistent> persistent_Infos, bool fromCloud = false)
    {
        if (persistent_Infos == null || persistent_Infos.Count == 0) return;

        StreamWriter _streamWriterCloudInfo = null;
        StreamWriter _stream = null;
#if UNITY_2018_3_OR_NEWER
        string path;
#endif
        if (fromCloud)
        {
#if UNITY_2018_3_OR_NEWER
            path = Application.persistentDataPath + "/" + persistent_Infos[0].SavefileName;
            _streamWriterCloudInfo = new StreamWriter(path, false);
#else
            string path = Application.persistentDataPath + "/" + persistent_Infos[0].SavefileName;
            ManageCrypto.SaveEncrypted(persistent_Infos[0].SavefileName, persistent_Infos[0].GetByteArrayEncrypted (true), true);
            _streamWriterCloudInfo = new StreamWriter(path, false);
#endif            
        }
        else
        {
#if UNITY_2018_3_OR_NEWER
            path = Application.persistentDataPath + "/" + persistent_Infos[0].SavefileName;
            _stream = new StreamWriter(path);
#else
            ManageCrypto.SaveEncrypted(persistent_Infos[0].SavefileName, persistent_Infos[0].GetByteArrayEncrypted (false));
            _stream = new StreamWriter(Application.persistentDataPath + "/" + persistent_Infos[0].SavefileName);
#endif
        }
        
        for (int i = 0; i < persistent_Infos.Count; i ++)
        {
            Data_Persistent curPersistent = persistent_Infos[i];
            byte[] rawData = curPersistent.GetRawDataByteArray();
            
            if (fromCloud)
            {
                _streamWriterCloudInfo.WriteLine(Convert.ToBase64String(rawData));
            }
            else
            {
                _stream.WriteLine(Convert.ToBase64String(rawData));
            }
        }
        
        if (fromCloud)
        {
            _streamWriterCloudInfo.Close();
        }
        else
        {
            _stream.Close();            
        }
        AddToCloudData(persistent_Infos[0].SavefileName, File.ReadAllText(Application.persistentDataPath + "/" + persistent_Infos[0].SavefileName));
    }

    /// <summary>
    /// With the cloud on, the cloud data keeps a save file's records, plain as a file from the
    /// cloud holds them, under the file's name.
    /// </summary>
    private void AddToCloudData(string savefileName, string records)
    {
        if (useCloud && CloudManager.instance != null)
        {
            CloudManager.instance.currentData.AddValue(savefileName, System.Text.Encoding.UTF8.GetBytes(records));
        }
    }
    #endregion
    


    #region  UNITY EDITOR - TEST ONLY
    public PlayerInfo_DAO GetPlayerInfoDaoFromByteArray(byte[] byteArray)
    {
        Initialize();
        System.IO.MemoryStream _stream = new System.IO.MemoryStream(byteArray);
        persistent_CarInfo.Add(new CarInfo_DAO());
        persistent_CarInfo[0].RecreateKeyFromByte(_stream);
        persistent_CarInfo[0].RecreateValuesFromByte(_stream);

        CarInfo_DAO carInfo = (CarInfo_DAO) persistent_CarInfo[0];
        carInfo.skinRepairDurability = 25;
        MemoryStream memoryStreamCar = new MemoryStream();
        BinaryWriter binaryWriterCar = new BinaryWriter(memoryStreamCar);
        carInfo.AddKeyToByte(binaryWriterCar);
        carInfo.AddValuesToByte(binaryWriterCar);
        Initialize();
        memoryStreamCar.Position = 0;
        persistent_CarInfo.Add(new CarInfo_DAO());
        persistent_CarInfo[0].RecreateKeyFromByte(memoryStreamCar);
        persistent_CarInfo[0].RecreateValuesFromByte(memoryStreamCar);

        persistent_PlayerInfo = new PlayerInfo_DAO();
        persistent_PlayerInfo.RecreateValuesFromByte(_stream);

        return (PlayerInfo_DAO) persistent_PlayerInfo;
    }
    #endregion
}
