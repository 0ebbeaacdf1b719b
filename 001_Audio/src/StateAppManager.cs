using System;
using UnityEngine;

public class StateAppManager : Singleton<StateAppManager>
{

    private StateAppManager.Data data;
    
    /// <summary>
    /// Kept apart from data.playTime, which is the value held in the saved Data.
    /// </summary>
    private float gameTime;

    private string TAG;
    private string localTag;
    private Logger logger;

	public void Init(){}

    void OnDisable(){}

    public void LoadData(bool loadCloudData){}
    
    public void SaveData(){}

    public void OnElapsedTime( float elapsedTime ){}

    public float GetPlayTime(){ return 0f; }

    public float GetGameTime(){ return 0f; }

    [Serializable]
    public class Data
    {
        public float playTime;
        
        public void Load(bool readFromCloud = false){}

        public void Save(){}

        public void AddPlayTime( float elapsedTime ){}
    }


}
