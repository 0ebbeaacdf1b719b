using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sequence of tween steps with start and completion events: each step's tween starts when the
/// steps before it have taken their time.
/// </summary>
public class AimSequence : MonoBehaviour
{
    public bool sequenceSetup { get; private set; }

    private bool playing;
    private bool paused;
    private bool reverse;
    private int stepIndex;
    private float stepTime;

    public void SetupSequence()
    {
        if (sequenceSetup)
        {
            return;
        }
        ForceSetup();
    }

    /// <summary>
    /// Plays the steps in list order from the first; a paused sequence resumes where it stopped.
    /// </summary>
    public void PlaySequence()
    {
        if (playing && paused)
        {
            paused = false;
            CurrentTween()?.PauseResumeAnimation(false);
            return;
        }
        Play(false);
    }

    public void PlayReverse()
    {
        Play(true);
    }

    public void PauseSequence()
    {
        if (!playing)
        {
            return;
        }
        paused = true;
        CurrentTween()?.PauseResumeAnimation(true);
    }

    public bool isPlaying => playing && !paused;

    public float seqDuration
    {
        get
        {
            float duration = 0f;
            foreach (AimSequenceStep step in sequenceSteps)
            {
                duration += step.time;
            }
            return duration;
        }
    }

    /// <summary>
    /// Puts every step at its end and completes the sequence.
    /// </summary>
    public void ForceFinish()
    {
        ForceCompletion();
        playing = false;
        paused = false;
        OnSequenceComplete?.Invoke();
    }
    
    /// <summary>
    /// Puts every step back at its start and stops.
    /// </summary>
    public void ForceInit()
    {
        SetupSequence();
        playing = false;
        paused = false;
        for (int i = sequenceSteps.Count - 1; i >= 0; i--)
        {
            AimUIFX_Tween tween = sequenceSteps[i].tween;
            tween.PlayForward(true);
            tween.PauseResumeAnimation(true);
        }
    }

    public void ForceCompletion()
    {
        SetupSequence();
        foreach (AimSequenceStep step in sequenceSteps)
        {
            step.tween.PlayForward(true);
            step.tween.AnimationIteration(float.MaxValue);
            step.tween.PauseResumeAnimation(true);
        }
    }

    public void ForceSetup()
    {
        sequenceSetup = true;
        playing = false;
        paused = false;
    }

    /// <summary>
    /// Stops the sequence where it is, without completing it.
    /// </summary>
    public void Kill()
    {
        CurrentTween()?.PauseResumeAnimation(true);
        playing = false;
        paused = false;
    }

    private void Play(bool backward)
    {
        SetupSequence();
        reverse = backward;
        playing = true;
        paused = false;
        stepIndex = 0;
        stepTime = 0f;
        OnSequenceStart?.Invoke();
        StartStep();
    }

    private AimUIFX_Tween CurrentTween()
    {
        if (!playing || stepIndex >= sequenceSteps.Count)
        {
            return null;
        }
        return sequenceSteps[reverse ? sequenceSteps.Count - 1 - stepIndex : stepIndex].tween;
    }

    /// <summary>
    /// Starts the current step's tween, then every following step that takes no time.
    /// </summary>
    private void StartStep()
    {
        while (playing)
        {
            if (stepIndex >= sequenceSteps.Count)
            {
                playing = false;
                OnSequenceComplete?.Invoke();
                return;
            }
            AimSequenceStep step = sequenceSteps[reverse ? sequenceSteps.Count - 1 - stepIndex : stepIndex];
            if (reverse)
            {
                step.tween.PlayBackward(true);
            }
            else
            {
                step.tween.PlayForward(true);
            }
            if (step.time > stepTime)
            {
                return;
            }
            stepTime -= step.time;
            stepIndex++;
        }
    }

    private void Update()
    {
        if (!playing || paused)
        {
            return;
        }
        stepTime += Time.deltaTime;
        AimSequenceStep step = sequenceSteps[reverse ? sequenceSteps.Count - 1 - stepIndex : stepIndex];
        if (stepTime >= step.time)
        {
            stepTime -= step.time;
            stepIndex++;
            StartStep();
        }
    }

    /// <summary>
    /// Steps making up the sequence, in list order.
    /// </summary>
    public List<AimSequenceStep> sequenceSteps;
    public  UnityEvent       OnSequenceStart;
    public  UnityEvent       OnSequenceComplete;
}
