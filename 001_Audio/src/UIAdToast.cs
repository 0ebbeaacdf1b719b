/*
 * Counts down in seconds before an interstitial ad. On showing, the toast resets the counter from
 * the game's configured countdown, asks the ads manager for the countdown interstitial and raises
 * PreInterstitialState. A coroutine lowers the counter and rewrites the label once per second.
 * Hiding stops the coroutine and raises PostInterstitialState. A remote-config flag sets whether
 * the label is visible, and the not-cancellable-ad event forces it on while the coroutine is
 * subscribed.
 */
using System;
using System.Collections;
using BrireVio.Events;
using BrireVio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIAdToast : Toast
{
    public static Action PreInterstitialState;

    public static Action PostInterstitialState;

    private const string KEY_AD_COUNTDOWN = "str_action_phase_ad_countdown";

    private int countdown;

    public Text lbCountdown;

    private WaitForSeconds wait;

    private IEnumerator ShowCountdownRoutine;

    private ManagerAds managerAds;

    private void Start()
    {
        this.managerAds = ManagerAds.Instance;
    }

    public override void Show()
    {
        // Attaches a handler to the static pre-interstitial action that sets the ads manager's
        // toggle to true whenever OnHUDShow raises that action.
        UIAdToast.PreInterstitialState += delegate
        {
            ManagerAds.Instance.newFixToggle.Value = true;
        };

        base.Show();
    }

    protected override void OnHUDShow()
    {
        // The configured value is cast to int and shown before the first tick, so the label has a
        // number from the start.
        this.countdown = (int)GameInfo.AD_COUNTDOWN;
        this.lbCountdown.text = KEY_AD_COUNTDOWN.ToUI(true, this.countdown);
        this.ShowCountdownRoutine = this.ShowCountdown();
        base.StartCoroutine(this.ShowCountdownRoutine);
        // The label is visible at first only when remote config marks ads as not cancellable;
        // false is the fallback when the key is absent.
        this.lbCountdown.enabled = FirebaseRemoteConfig.GetBool(Vars.Not_Cancellable.ToString(), false);
        managerAds.ShowNewInterstitialAdWithCountdown();
        if (UIAdToast.PreInterstitialState != null)
        {
            UIAdToast.PreInterstitialState();
        }
    }

    protected override void OnHUDHide()
    {
        base.StopCoroutine(this.ShowCountdownRoutine);
        if (UIAdToast.PostInterstitialState != null)
        {
            UIAdToast.PostInterstitialState();
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        base.StopCoroutine(this.ShowCountdownRoutine);
        Subscriptions.NotCancellableAd.Unsubscribe(new Action(this.OnActionPhaseInterstitialCancelled));
    }

    private IEnumerator ShowCountdown()
    {
        Subscriptions.NotCancellableAd.Subscribe(new Action(this.OnActionPhaseInterstitialCancelled));
        // The first wait also stores the one-second instance in wait for the loop to reuse.
        // Example: from 3 the label reads 3, then 2, 1 and 0 on successive seconds, and the loop
        // then ends.
        yield return this.wait = new WaitForSeconds(1f);
        bool labelStillHidden = true;
        this.countdown--;
        this.lbCountdown.text = KEY_AD_COUNTDOWN.ToUI(true, this.countdown);
        while (this.countdown > 0)
        {
            yield return this.wait;
            this.countdown--;
            this.lbCountdown.text = KEY_AD_COUNTDOWN.ToUI(true, this.countdown);
            bool notCancellable = FirebaseRemoteConfig.GetBool(Vars.Not_Cancellable.ToString(), false);
            // The flag is read again on every tick, but the label is turned on at most once and is
            // never turned off here.
            if (labelStillHidden && notCancellable)
            {
                labelStillHidden = false;
                this.lbCountdown.enabled = notCancellable;
            }
        }
        yield break;
    }

    private void OnActionPhaseInterstitialCancelled()
    {
        // Unity's null check covers a label already destroyed by the time the event arrives.
        if (this.lbCountdown != null)
        {
            this.lbCountdown.enabled = true;
        }
    }
}
