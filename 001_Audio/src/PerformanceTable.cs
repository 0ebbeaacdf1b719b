using System.Collections.Generic;
using System.Linq;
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

    public Profile GetProfile(int profileIndex){ return ContainsProfile(profileIndex) ? profiles[profileIndex] : null; }

    public bool ContainsProfile(int profileIndex){ return profileIndex >= 0 && profileIndex < profiles.Count; }

    public T GetProfileModule<T>(Profile profile) where T : ProfileModule{ return profile.modules.OfType<T>().FirstOrDefault(); }

    public void ApplyProfile(Profile profile){ foreach (var module in profile.modules) module.Apply(); }

    /// <summary>
    /// Applies and returns the highest profile whose hardware requirements the given device meets;
    /// null, with nothing applied, when it meets none.
    /// </summary>
    public Profile ApplyProfileByHardware(ProfileHardwareParams hardwareParams){
        Profile profile = profiles.LastOrDefault(p => hardwareParams.CompareTo(p.hardwareParams) >= 0);
        if (profile != null) ApplyProfile(profile);
        return profile;
    }
}


[System.Serializable]
public class ProfileHardwareParams : System.IComparable {
    public int ram;
    public int vRam;
    public int processorFrequency;

    /// <summary>
    /// Orders by RAM, then video RAM, then CPU frequency.
    /// </summary>
    public int CompareTo( object obj ){ 
        ProfileHardwareParams other = (ProfileHardwareParams)obj;
        int order = ram.CompareTo(other.ram);
        if (order == 0) order = vRam.CompareTo(other.vRam);
        if (order == 0) order = processorFrequency.CompareTo(other.processorFrequency);
        return order; 
    }
}
