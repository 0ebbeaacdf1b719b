/*
 * Build step asset; PerformTask does nothing unless a subclass overrides it.
 */
using UnityEngine;

[System.Serializable]
public class BuildCreator_BuildTask : ScriptableObject
{
    public virtual void PerformTask(BuildCreatorProperties buildProperties)
    {
    }
}
