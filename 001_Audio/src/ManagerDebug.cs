using UnityEngine;

/// <summary>
/// Values are single bits, so a build's debugFeaturesFlag can hold several at once.
/// </summary>
public enum DebugFeatures
{
    Notifications = 1 << 0,
    DebugCheats = 1 << 1,
    FireBaseDebug = 1 << 2,
    CheckpointTeleport = 1 << 3,
    FirebaseOnRelease = 1 << 4,
    FPSChecker = 1 << 5
}

public class ManagerDebug : Singleton<ManagerDebug>
{
    public BuildCreatorProperties so;

    public static BuildCreatorProperties debugFeatures;

    public override void Awake()
    {
        base.Awake();
        // The static copy is set in Awake, so calls made before it throw on a null debugFeatures.
        debugFeatures = so;
    }

    private void Start()
    {
    }

    /// <summary>
    /// A feature that the build's properties do not enable counts as inactive.
    /// </summary>
    public static bool IsDebugModuleActived(DebugFeatures feature)
    {
        return debugFeatures.IsDebugModuleActived(feature);
    }
}
