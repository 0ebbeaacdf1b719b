using UnityEngine;

public class BuildCreatorProperties : ScriptableObject
{
    /// <summary>
    /// A feature is active when the build lists it in debugFeaturesActives or sets its bit in
    /// debugFeaturesFlag.
    /// </summary>
    public bool IsDebugModuleActived(DebugFeatures debugModule)
    {
        return System.Array.IndexOf(debugFeaturesActives, debugModule) >= 0 || (debugFeaturesFlag & debugModule) == debugModule;
    }
    /// <summary>
    /// Debug features kept both as an array and as a single flag value.
    /// </summary>
    public DebugFeatures[] debugFeaturesActives;
    public DebugFeatures   debugFeaturesFlag;
    [SerializeField]
    public BuildCreator_BuildTask[] PreBuildTask;
}
