using UnityEngine;

/// <summary>
/// Values are single bits, although IsDebugModuleActived compares them by equality, not as masks.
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
    /// The first matching entry wins; a feature that is not listed counts as inactive.
    /// </summary>
    public static bool IsDebugModuleActived(DebugFeatures feature)
    {
        return debugFeatures.IsDebugModuleActived(feature);
    }
}
