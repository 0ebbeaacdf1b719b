/*
 * Runs the in-challenge HUD panel, which shows a trial chronometer, a destruction counter and
 * radar labels. On enable it looks up the trial, crashable and radar in-game managers in the scene
 * and sets one group flag per manager found, taking the challenge type into account. It then shows
 * the trial group, or the destruction group if there is no trial, plus the radar group, and forces
 * pause active after saving the previous value. Challenge state events then look the managers up
 * again, start or stop their crash and radar monitoring, and toggle updateCrono, which Update uses
 * to redraw the chronometer every frame. OnDisable restores the pause value, clears the flags and
 * unsubscribes.
 */
using System;
using BrireVio.Utils;
using FW_Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIActionPhaseChallenge : Panel
{
    protected void OnEnable()
    {
        // FindObjectOfType returns the first active instance or null, so every later use of this
        // field is guarded by the flags or null checks.
        this.trialInGameManager = UnityEngine.Object.FindObjectOfType<TrialInGameManager>();
        if (this.trialInGameManager != null && ActionPhaseLogic.instance.GetChallengeType() == ChallengeType.trial)
        {
            this.trialGroupState = true;
        }
        this.crashableInGameManager = UnityEngine.Object.FindObjectOfType<CrashableInGameManager>();
        if (this.crashableInGameManager != null)
        {
            this.crashableInGameManager.StartMonitorCrashInChallenge();
            if (ActionPhaseLogic.instance.GetChallengeType() == ChallengeType.destruction)
            {
                this.destructionGroupState = true;
            }
            // Replaces the first lookup with the crashable manager cast to the trial type, so the
            // trial chronometer reads from the same object that monitors crashes whenever that
            // object is a TrialInGameManager.
            this.trialInGameManager = (this.crashableInGameManager as TrialInGameManager);
            if (this.trialInGameManager != null)
            {
                this.trialGroupState = true;
            }
        }
        this.radarInGameManager = UnityEngine.Object.FindObjectOfType<RadarInGameManager>();
        if (this.radarInGameManager != null)
        {
            this.radarInGameManager.StartMonitorRadarInChallenge();
            this.radarGroupState = true;
        }
        // The else-if shows at most one of the trial and destruction groups, and trial takes
        // precedence, while the radar group is decided on its own.
        if (this.trialGroupState)
        {
            this.ShowTrial();
        }
        else if (this.destructionGroupState)
        {
            this.ShowDestruction();
        }
        if (this.radarGroupState)
        {
            this.ShowRadar();
        }
        // Saved so OnDisable can put the pause flag back exactly as it was before the panel
        // opened.
        this.prePauseState = AWSettingsManager.PauseActive;
        AWSettingsManager.PauseActive = true;
        // No controller input on this game's devices: the pause stays locked.
        AWSettingsManager.PauseUnlocked = false;
        // Subscribing here and unsubscribing in OnDisable ties the handler to the panel's active
        // lifetime.
        ChallengeManager.challengeStateChanged += this.OnChallangeStateChanged;
    }

    protected void OnDisable()
    {
        AWSettingsManager.PauseActive = this.prePauseState;
        this.trialGroupState = false;
        this.destructionGroupState = false;
        this.radarGroupState = false;
        ChallengeManager.challengeStateChanged -= this.OnChallangeStateChanged;
    }

    /// <summary>
    /// Adds or removes the challenge handler as parentPanel is shown or hidden; events about any
    /// other panel are ignored.
    /// </summary>
    private void OnPanelShowed(Panel _panel, bool showOrHide)
    {
        if (this.parentPanel == _panel)
        {
            if (showOrHide)
            {
                ChallengeManager.challengeStateChanged += this.OnChallangeStateChanged;
                return;
            }
            ChallengeManager.challengeStateChanged -= this.OnChallangeStateChanged;
        }
    }

    /// <summary>
    /// Looks managers up again only when they are missing, for the trial and destruction ones only
    /// when the challenge type matches, then runs the three per-group handlers before the shared
    /// start and stop logic.
    /// </summary>
    private void OnChallangeStateChanged(ChallengeID challengeID, ChallengeState challengeState)
    {
        if (trialInGameManager == null && ActionPhaseLogic.instance.GetChallengeType() == ChallengeType.trial)
        {
            trialInGameManager = FindObjectOfType<TrialInGameManager>();
        }
        OnChallangeStateChanged_Trial(challengeID, challengeState);
        if (crashableInGameManager == null && ActionPhaseLogic.instance.GetChallengeType() == ChallengeType.destruction)
        {
            crashableInGameManager = FindObjectOfType<CrashableInGameManager>();
        }
        OnChallangeStateChanged_Destruction(challengeID, challengeState);
        if (radarInGameManager == null)
        {
            radarInGameManager = FindObjectOfType<RadarInGameManager>();
        }
        OnChallangeStateChanged_Radar(challengeID, challengeState);
        // Trace for challengeCompleted: the trial handler has already set updateCrono to false and
        // written the final time, so the else branch is skipped and only the monitors are stopped
        // below.
        if (challengeState == ChallengeState.challengeStart)
        {
            // No controller input on this game's devices: the pause stays locked.
            AWSettingsManager.PauseUnlocked = false;
            updateCrono = true;
            if (crashableInGameManager != null)
            {
                crashableInGameManager.StartMonitorCrashInChallenge();
            }
            if (radarInGameManager != null)
            {
                radarInGameManager.StartMonitorRadarInChallenge();
            }
        }
        else if (updateCrono && trialInGameManager != null)
        {
            lbCrono.text = trialInGameManager.GetChronoString();
            lbCrono.color = GetChronoColor();
        }
        if (challengeState == ChallengeState.challengeCompleted)
        {
            updateCrono = false;
            if (crashableInGameManager != null)
            {
                crashableInGameManager.StopMonitorCrashInChallenge();
            }
            if (radarInGameManager != null)
            {
                radarInGameManager.StopMonitorRadarInChallenge();
            }
        }
        // A loss stops monitoring only for the TrialChallenge id; a loss reported for any other id
        // leaves both monitors running.
        if (challengeState == ChallengeState.challengeLost && challengeID == ChallengeID.TrialChallenge)
        {
            updateCrono = false;
            if (crashableInGameManager != null)
            {
                crashableInGameManager.StopMonitorCrashInChallenge();
            }
            if (radarInGameManager != null)
            {
                radarInGameManager.StopMonitorRadarInChallenge();
            }
        }
    }

    /// <summary>
    /// Start turns on the per-frame chronometer redraw, completed freezes it after writing the
    /// final time and colour, and lost freezes it without a final write.
    /// </summary>
    private void OnChallangeStateChanged_Trial(ChallengeID challengeID, ChallengeState challengeState)
    {
        switch (challengeState)
        {
            case ChallengeState.challengeStart:
                updateCrono = true;
                if (trialInGameManager != null)
                {
                    lbCrono.text = trialInGameManager.GetChronoString();
                    lbCrono.color = GetChronoColor();
                }
                break;
            case ChallengeState.challengeCompleted:
                updateCrono = false;
                if (trialInGameManager != null)
                {
                    lbCrono.text = trialInGameManager.GetChronoString();
                    lbCrono.color = GetChronoColor();
                }
                break;
            case ChallengeState.challengeLost:
                updateCrono = false;
                break;
        }
    }

    /// <summary>
    /// At start the counter label is reset; OnTotalCrashedChanged ignores its argument, so passing
    /// 0 just re-reads the manager's text.
    /// </summary>
    private void OnChallangeStateChanged_Destruction(ChallengeID challengeID, ChallengeState challengeState)
    {
        switch (challengeState)
        {
            case ChallengeState.challengeStart:
                updateCrono = true;
                OnTotalCrashedChanged(0);
                break;
        }
    }

    /// <summary>
    /// At start the radar labels go back to the default text, but only when a radar manager exists.
    /// </summary>
    private void OnChallangeStateChanged_Radar(ChallengeID challengeID, ChallengeState challengeState)
    {
        switch (challengeState)
        {
            case ChallengeState.challengeStart:
                if (radarInGameManager != null)
                {
                    OnNewRadarTriggered(0f, 0f, FW_Tools.Tools.STR_DefaultRadarText);
                }
                break;
        }
    }

    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);
    }

    /// <summary>
    /// The group's active state follows its flag. The chronometer label falls back to a formatted
    /// zero when there is no trial manager. Every entry point trigger whose level name equals the
    /// active scene's name sets the radar labels, and a later match overwrites an earlier one.
    /// </summary>
    private void ShowTrial()
    {
        trialGroup.SetActive(trialGroupState);
        if (trialGroupState == false)
        {
            return;
        }
        if (lbCrono != null)
        {
            // Without a trial manager the label still shows a zero time in the same minutes,
            // seconds and milliseconds format.
            lbCrono.text = trialInGameManager == null ? Conversor.GetTimerMinutesSecondsMilisecondsFormat(0f) : trialInGameManager.GetChronoString();
        }
        if (lbTotal_radar != null)
        {
            lbTotal_radar.text = Tools.STR_DefaultRadarText;
        }
        if (ChallengeManager.Instance != null && ChallengeManager.Instance.CurrentChallenge != null && ChallengeManager.Instance.CurrentChallenge.ChallengeEntryPointTriggers != null)
        {
            for (int i = 0; i < ChallengeManager.Instance.CurrentChallenge.ChallengeEntryPointTriggers.Length; i++)
            {
                if (SceneManager.GetActiveScene().name == ChallengeManager.Instance.CurrentChallenge.ChallengeEntryPointTriggers[i].level.ToString())
                {
                    if (!ChallengeManager.Instance.CurrentChallenge.ChallengeEntryPointTriggers[i].ignoreSpeedKmH)
                    {
                        lb_radar_speed.text = Tools.STR_DefaultRadarUnit;
                    }
                    if (string.IsNullOrEmpty(ChallengeManager.Instance.CurrentChallenge.ChallengeEntryPointTriggers[i].uiFixedRadarLabel))
                    {
                        lb_radar_name.text = Tools.STR_DefaultRadarText;
                    }
                    else
                    {
                        lb_radar_name.text = ChallengeManager.Instance.CurrentChallenge.ChallengeEntryPointTriggers[i].uiFixedRadarLabel;
                    }
                }
            }
        }
    }

    /// <summary>
    /// destructionGroupState is only set after the crashable manager was found, so that manager is
    /// present once the flag check passes.
    /// </summary>
    private void ShowDestruction()
    {
        destructionGroup.SetActive(destructionGroupState);
        if (destructionGroupState == false)
        {
            return;
        }
        OnTotalCrashedChanged(0);
        if (lbTotalCrashables != null)
        {
            lbTotalCrashables.text = crashableInGameManager.totalCrashablesString;
        }
    }

    private void ShowRadar()
    {
        // radarGroupState is only set after the radar manager was found, so the labels can be
        // reset from it below.
        radarGroup.SetActive(radarGroupState);
        if (radarGroupState == false)
        {
            return;
        }
        OnNewRadarTriggered(0f, 0f, FW_Tools.Tools.STR_DefaultRadarText);
    }

    /// <summary>
    /// Redraws every frame only while the trial group is shown and a challenge is running; the
    /// state handlers switch updateCrono on at start and off on completion or loss.
    /// </summary>
    private void Update()
    {
        if (trialGroupState && updateCrono)
        {
            lbCrono.text = trialInGameManager.GetChronoString();
            lbCrono.color = GetChronoColor();
        }
    }

    /// <summary>
    /// The count parameter is not read; the label always comes from the manager's prebuilt
    /// totalCrashablesString.
    /// </summary>
    private void OnTotalCrashedChanged(int totalCrashed)
    {
        if (lbTotalCrashables != null && crashableInGameManager != null)
        {
            lbTotalCrashables.text = crashableInGameManager.totalCrashablesString;
        }
    }

    /// <summary>
    /// Both speed parameters are ignored: the speed label shows the radar manager's onlyTimeString
    /// and the name label shows radarName.
    /// </summary>
    private void OnNewRadarTriggered(float totalSpeed, float radarSpeed, string radarName)
    {
        if (lb_radar_speed != null && radarInGameManager.onlyTimeString != null)
        {
            lb_radar_speed.text = radarInGameManager.onlyTimeString;
        }
        if (lb_radar_name != null)
        {
            lb_radar_name.text = radarName;
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Red once the trial time reaches the challenge's time limit, which no longer completes it.
    /// </summary>
    private Color GetChronoColor()
    {
        // Worked example: with a timer of 60 seconds, an elapsed time of 59.9 gives white and 60.0
        // gives red, because the comparison is greater-or-equal.
        return trialInGameManager.chronometer.GetElapsedTime() >= ChallengeManager.Instance.CurrentChallenge.challenge.timer ? Color.red : Color.white;
    }

    public GameObject trialGroup;

    public GameObject radarGroup;

    public GameObject destructionGroup;

    /// <summary>
    /// Only OnPanelShowed reads this field, to pick out show and hide events for this panel's
    /// parent.
    /// </summary>
    public Panel parentPanel;

    /// <summary>
    /// Holds AWSettingsManager.PauseActive from the moment of enabling, until OnDisable writes it
    /// back.
    /// </summary>
    private bool prePauseState;

    private bool trialGroupState;

    private bool radarGroupState;

    private bool destructionGroupState;

    [Header("Trial Part")]
    public Text lbCrono;

    /// <summary>
    /// True from challenge start until completion or loss; while it is true and the trial group is
    /// shown, Update rewrites the chronometer every frame.
    /// </summary>
    private bool updateCrono;

    private TrialInGameManager trialInGameManager;

    private CrashableInGameManager crashableInGameManager;

    [Header("Destruction Part")]
    public Text lbTotalCrashables;

    private RadarInGameManager radarInGameManager;

    [Header("Radar Part")]
    public Text lbTotal_radar;

    public Text lb_radar_speed;

    public Text lb_radar_name;
}
