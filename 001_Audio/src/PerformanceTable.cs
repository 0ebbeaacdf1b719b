using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The asset menu entry creates this table as an asset, so profiles and frame rate limits are
/// edited in the inspector rather than in code.
/// </summary>
[CreateAssetMenu(fileName="PerformanceTable", menuName = "CustomConfig/PerformanceTable")]
public class PerformanceTable: ScriptableObject {

    public ModuleSetup moduleSetup;

    public List<Profile> profiles;
    public int targetFPS;
    public int minFPS;
    public int maxFPS;

    public Profile GetProfile(int profileIndex){ return null; }

    public bool ContainsProfile(int profileIndex){ return profileIndex >= 0 && profileIndex < profiles.Count; }

    public T GetProfileModule<T>(Profile profile) where T : ProfileModule{ return null; }

    public void ApplyProfile(Profile profile){}

    public Profile ApplyProfileByHardware(ProfileHardwareParams hardwareParams){ return null; }
}


[System.Serializable]
public class ProfileHardwareParams : System.IComparable {
    public int ram;
    public int vRam;
    public int processorFrequency;

    public int CompareTo( object obj ){ 
        int a = 0;
        return a; 
    }
}
