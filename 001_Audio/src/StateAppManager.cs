/*
 * A singleton that counts session time and total play time from TimeManager's elapsed-time events.
 * Awake loads the saved play time into a fresh Data, then subscribes. OnDisable unsubscribes and
 * saves, so play time persists through AIM_ObscuredPrefs under one key. gameTime starts at zero
 * for each instance and is not saved.
 */
using System;
using UnityEngine;

public class StateAppManager : Singleton<StateAppManager>
{

    private StateAppManager.Data data;
    
    private float gameTime;

    private string TAG;
    private string localTag;
    private Logger logger;

    public override void Awake()
    {
        base.Awake();
        Init();
    }

	public void Init()
    {
        LoadData(false);
        TimeManager.OnElapsedTime += OnElapsedTime;
    }

    void OnDisable()
    {
        TimeManager.OnElapsedTime -= OnElapsedTime;
        // data is null only if Init never ran, and then there is nothing to save.
        if (data != null) SaveData();
    }

    public void LoadData(bool loadCloudData)
    {
        data = new StateAppManager.Data();
        data.Load(loadCloudData);
    }
    
    public void SaveData(){ data.Save(); }

    public void OnElapsedTime( float elapsedTime )
    {
        gameTime += elapsedTime;
        data.AddPlayTime(elapsedTime);
    }

    public float GetPlayTime(){ return data.playTime; }

    public float GetGameTime(){ return gameTime; }

    [Serializable]
    public class Data
    {
        public float playTime;
        private const string PLAY_TIME_KEY = "StateAppManager.playTime";
        
        /// <summary>
        /// An offline device has no cloud copy, so both ways read the stored prefs.
        /// </summary>
        public void Load(bool readFromCloud = false){ playTime = AIM_ObscuredPrefs.GetFloat(PLAY_TIME_KEY); }

        public void Save()
        {
            AIM_ObscuredPrefs.SetFloat(PLAY_TIME_KEY, playTime);
            // PlayerPrefs.Save writes the prefs to disk now rather than waiting for a normal quit.
            PlayerPrefs.Save();
        }

        public void AddPlayTime( float elapsedTime ){ playTime += elapsedTime; }
    }


}
