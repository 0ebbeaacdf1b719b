using UnityEngine;

public class AimSequenceManager : MonoBehaviour
{
    private static AimSequenceManager instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// True while a sequence manager is in the scene and enabled.
    /// </summary>
    public static bool IsSystemEnabled()
    {
        return instance != null && instance.isActiveAndEnabled;
    }

    /// <summary>
    /// Stops every sequence in the scene where it is.
    /// </summary>
    public static void KillAllSequences()
    {
        foreach (AimSequence sequence in FindObjectsOfType<AimSequence>())
        {
            sequence.Kill();
        }
    }
    /// <summary>
    /// Pool sizes for tweeners and sequences.
    /// </summary>
    public int tweenerCapacity;
    public int sequenceCapacity;
}
