using UnityEngine;

public class AimSequenceManager : MonoBehaviour
{
    /// <summary>
    /// Always returns false, so callers always see the system as disabled.
    /// </summary>
    public static bool IsSystemEnabled()
    {
        return false;
    }

    public static void KillAllSequences()
    {
    }
    /// <summary>
    /// Pool sizes for tweeners and sequences.
    /// </summary>
    public int tweenerCapacity;
    public int sequenceCapacity;
}
