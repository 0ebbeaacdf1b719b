using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sequence of tween steps with start and completion events; every method body is empty.
/// </summary>
public class AimSequence : MonoBehaviour
{
    public bool sequenceSetup { get; private set; }

    public void SetupSequence()
    {
    }

    public void PlaySequence()
    {
    }

    public void PlayReverse()
    {
    }

    public void PauseSequence()
    {
    }


    /// <summary>
    /// Always reports false and zero, whatever the steps hold.
    /// </summary>
    public bool isPlaying => false;
    public float seqDuration => 0f;

    public void ForceFinish()
    {
    }
    
    public void ForceInit()
    {
    }

    public void ForceCompletion()
    {
    }

    public void ForceSetup()
    {
    }

    /// <summary>
    /// Steps making up the sequence, in list order.
    /// </summary>
    public List<AimSequenceStep> sequenceSteps;
    public  UnityEvent       OnSequenceStart;
    public  UnityEvent       OnSequenceComplete;
}
