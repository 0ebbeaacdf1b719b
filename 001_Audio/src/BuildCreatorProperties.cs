using UnityEngine;

public class BuildCreatorProperties : ScriptableObject
{
    /// <summary>
    /// Always returns false, so no debug feature ever reads as active.
    /// </summary>
    public bool IsDebugModuleActived(DebugFeatures debugModule)
    {
        return false;
    }
    /// <summary>
    /// Debug features kept both as an array and as a single flag value.
    /// </summary>
    public DebugFeatures[] debugFeaturesActives;
    public DebugFeatures   debugFeaturesFlag;
    [SerializeField]
    public BuildCreator_BuildTask[] PreBuildTask;
}
