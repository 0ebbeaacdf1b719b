/*
 * Tests for the game's UI screens, run on a simulated frame host inherited from World. Helpers
 * build panels and tweens with their components inactive, so fields are set before the components
 * wake. The tests then step frames and read positions, colours, labels and profile values to check
 * tweens, sequences, the back-key action stack, toggles, aspect layouts, the auto-paging carousel
 * and the driving HUD's flow between pause, store and daily reward. DrivingScreens is internal, so
 * other tests can reuse it.
 */
using System;
using System.Collections.Generic;
using Audio.ManagerAudio;
using BrireVio.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class ScreenTests : World
{
    // A hidden screen as the scene holds it: Canvas and a disabled GraphicRaycaster beside the panel.
    private static T NewPanel<T>(string name, Transform parent = null, Action<T> fields = null) where T : Panel
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        // The object stays inactive until the caller's field setup has run, so the panel's Awake
        // and OnEnable see the configured references instead of nulls.
        go.SetActive(false);
        go.AddComponent<Canvas>();
        go.AddComponent<GraphicRaycaster>().enabled = false;
        T panel = go.AddComponent<T>();
        fields?.Invoke(panel);
        go.SetActive(true);
        return panel;
    }

    /// <summary>
    /// Builds a CustomToggle with both state images, which the HUD's ABS, TC and ESP buttons need.
    /// </summary>
    private static CustomToggle Toggle() =>
        Place<CustomToggle>("Toggle", t => { t.image_On = Place<Image>("On"); t.image_Off = Place<Image>("Off"); });

    /// <summary>
    /// Reads the default player's persistent data each time it is used, so tests see values written
    /// by the code under test and can write values for it to read.
    /// </summary>
    private static PlayerInfo_DAO Profile => ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;

    // The driving scene's screens after the game starts: the handler with the HUD (steering, aid
    // toggles), the pause, the store and the daily panel, and the pause extras the HUD reads.
    internal static GameScreenHandler DrivingScreens(bool inGameScene = false)
    {
        // Clears a static event so handlers from earlier tests don't fire while this scene is
        // built.
        ControlsManager.ControlsChangedEvent = null;
        StartScene.Create();
        // Two frames let the start scene set up its singletons before anything reads them.
        Host.Frames(2);
        // Only when asked does this load the game scene, for tests that then leave it through the
        // pause menu.
        if (inGameScene) ManagerScenes.Instance.LoadSingleScene(Scenes.LV_02Game);
        Host.Frames(2);
        // Clears the static panel-shown callback for the same reason, before any panel here is
        // shown.
        Panel.PanelShowed = null;
        GameObject root = new GameObject("GameScreens");
        // The root stays inactive while the handler, HUD, pause, store and daily panels are wired,
        // so none of them wakes with missing references; they all wake together when it turns on.
        root.SetActive(false);
        GameScreenHandler screens = root.AddComponent<GameScreenHandler>();
        UIHUD hud = screens.hud = NewPanel<UIHUD>("HUD", root.transform);
        hud.steerControlArrows = Place<AIM_SteerControl_Arrows>("Arrows");
        hud.steerControlSteeringWheel = Place<AIM_SteerControl_SteeringWheel>("Wheel");
        hud.steerControlAccelerometer = Place<AIM_SteerControl_Accelerometer>("Tilt");
        (hud.ABS_Button, hud.TC_Button, hud.ESP_Button) = (Toggle(), Toggle(), Toggle());
        screens.pause = NewPanel<UIPause>("Pause", root.transform);
        screens.pause.gameObject.AddComponent<AudioSource>();
        screens.pause.roamMode = new GameObject("Roam");
        // The store needs a scroll rect with content and a starter pack canvas, or it has nothing
        // to lay out.
        NewPanel<UIStore>("Store", root.transform, s => { s.starterPackCanvas = Place<Canvas>("StarterPack"); s.scroll = Place<ScrollRect>("Scroll"); s.scroll.content = Place<RectTransform>("Content"); });
        // An empty reward element array gives the daily panel no items to fill.
        NewPanel<UIDailyReward>("Daily", root.transform, d => { d.lbBody = Place<Text>("Body"); d.dailyRewardItems = new UIDailyRewardElement[0]; });
        (screens.playerCashPause, screens.gems_pause, screens.xp_pause) = (Place<Text>("Cash"), Place<Text>("Gems"), Place<Text>("XP"));
        root.SetActive(true);
        Place<FireGiftSpawn>("FireGift", f => { f.FireBlue = new GameObject("Blue"); f.showButtonFireGift = new GameObject("Gift"); });
        Place<UISelectCar>("SelectCar", s => s.carSelectInGaraze.buttonFireGift = new GameObject("Gift"));
        Place<UIChallengeManager>("Challenges", c => c.buttonChallenge = new GameObject("Challenge"));
        Place<CarBackgrounds>("Backgrounds", b => { b.dummyController.dummy = new GameObject("Dummy"); b.outlineCar = new GameObject("Outline"); });
        return screens;
    }

    /// <summary>
    /// Builds an inactive object with a position tween that moves its own RectTransform to the
    /// given x over the given seconds, then activates it.
    /// </summary>
    private static AimUIFX_TweenPosition_Simple Mover(Transform parent, float x, float time)
    {
        GameObject go = new GameObject("Mover");
        go.transform.SetParent(parent);
        go.SetActive(false);
        AimUIFX_TweenPosition_Simple tween = go.AddComponent<AimUIFX_TweenPosition_Simple>();
        tween.animationTarget = go.AddComponent<RectTransform>();
        tween.targetPosition = new Vector3(x, 0f, 0f);
        tween.animationTime = time;
        go.SetActive(true);
        return tween;
    }

    /// <summary>
    /// The tweened x position, which every timing assertion below reads.
    /// </summary>
    private static float X(AimUIFX_Tween tween) => tween.animationTarget.localPosition.x;

    [Fact]
    public void APanelPlaysItsTweensAndTurnsInputOnAfterTheDelay()
    {
        var raised = new List<(Panel, bool)>();
        // Records every show and hide the static callback reports, so their order can be checked
        // at the end.
        Panel.PanelShowed = (panel, show) => raised.Add((panel, show));
        Topbar bar = NewPanel<Topbar>("Bar");
        AimUIFX_TweenPosition_Simple mover = Mover(bar.transform, 100f, 0.5f);
        // One frame lets the bar and its tween wake before Show is called.
        Host.Frame();

        bar.Show();
        // Show starts the tweens and input stays off for a delay, so the panel does not count as
        // shown straight away; five frames later it still doesn't, and after ten more it does,
        // with the tween at its target of 100.
        Assert.False(bar.IsShowed());
        Host.Frames(5);
        Assert.False(bar.IsShowed());
        Host.Frames(10);
        Assert.True(bar.IsShowed());
        Assert.Equal(100f, X(mover));

        // Hiding counts as not shown at once, and the tween plays back to its start, reaching 0
        // after twenty frames.
        bar.Hide();
        Assert.False(bar.IsShowed());
        Host.Frames(20);
        Assert.Equal(0f, X(mover));
        // Show(false) makes the panel count as shown at once, without waiting out the delay.
        bar.Show(false);
        Assert.True(bar.IsShowed());
        // Each of the three calls raised the callback once, in order, and the bar is left as the
        // current panel.
        Assert.Equal(new[] { ((Panel)bar, true), (bar, false), (bar, true) }, raised);
        Assert.Same(bar, Panel.actualPanel);
    }

    [Fact]
    public void TweensFollowTheirCurveAndStopOrLoopAtTheEnd()
    {
        GameObject go = new GameObject("Tweens");
        go.SetActive(false);
        Image image = go.AddComponent<Image>();
        AimUIFX_TweenColor color = go.AddComponent<AimUIFX_TweenColor>();
        color.originalColor = new Color(0f, 0f, 0f, 1f);
        color.targetColor = Color.white;
        color.animationTime = 1f;
        // The colour tween starts itself when its object activates; the two movers are started by
        // hand after the zero-length frame below.
        color.playOnAwake = true;
        go.SetActive(true);
        AimUIFX_TweenPosition_Simple looping = Mover(null, 100f, 1f);
        looping.loop = true;
        AimUIFX_TweenPosition_Simple overshoot = Mover(null, 100f, 1f);
        // The curve reaches 2 at the end, so this tween overshoots to twice its target distance.
        overshoot.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 2f));
        AimUIFX_TweenPosition_Simple driven = Mover(null, 100f, 1f);
        GameObject complexObject = new GameObject("Complex");
        AimUIFX_ComplexTween complex = complexObject.AddComponent<AimUIFX_ComplexTween>();
        // This tween is driven only through the complex tween, not played on its own.
        complex.fx_Array = new AimUIFX_Tween[] { driven };
        // A zero-length frame wakes everything without advancing time, so all tweens start from
        // zero elapsed time.
        Host.Frame(0f);
        looping.PlayForward(true);
        overshoot.PlayForward(true);
        complex.PlayAnimation();

        // After 0.5 s of 1 s tweens the colour is halfway, red 0.5; the linear movers are at 50;
        // the overshoot curve is at 1, so 100.
        Host.Frames(2, 0.25f);
        Assert.Equal(0.5f, image.color.r, 3);
        Assert.Equal(50f, X(looping), 3);
        Assert.Equal(100f, X(overshoot), 3);
        Assert.Equal(50f, X(driven), 3);

        // At 1.25 s the colour is clamped at white and the driven and overshoot tweens stop at
        // their end values, 100 and 200, while the looping one wraps to 0.25 s, so 25.
        Host.Frames(3, 0.25f);
        Assert.Equal(Color.white, image.color);
        Assert.Equal(25f, X(looping), 3);
        Assert.Equal(200f, X(overshoot), 3);
        Assert.Equal(100f, X(driven), 3);

        // Pausing holds the looping tween at 25 for the next two frames; the overshoot tween,
        // played backward from its end, reads 50 after 0.5 s.
        looping.PauseResumeAnimation(true);
        overshoot.PlayBackward(false);
        Host.Frames(2, 0.25f);
        Assert.Equal(25f, X(looping), 3);
        Assert.Equal(50f, X(overshoot), 3);
    }

    [Fact]
    public void ASequencePlaysItsStepsInOrderPausesReversesAndFinishes()
    {
        AimUIFX_TweenPosition_Simple first = Mover(null, 100f, 1f);
        AimUIFX_TweenPosition_Simple second = Mover(null, 100f, 1f);
        GameObject go = new GameObject("Sequence");
        // The manager must exist for sequences to run; IsSystemEnabled confirms it after the first
        // frame.
        go.AddComponent<AimSequenceManager>();
        AimSequence sequence = go.AddComponent<AimSequence>();
        sequence.sequenceSteps = new List<AimSequenceStep> { new AimSequenceStep { tween = first, time = 1f }, new AimSequenceStep { tween = second, time = 1f } };
        int started = 0, completed = 0;
        sequence.OnSequenceStart.AddListener(() => started++);
        sequence.OnSequenceComplete.AddListener(() => completed++);
        Host.Frame(0f);
        Assert.True(AimSequenceManager.IsSystemEnabled());
        // The duration is the sum of the step times, 1 s + 1 s.
        Assert.Equal(2f, sequence.seqDuration);

        sequence.PlaySequence();
        Host.Frames(2, 0.25f);
        Assert.Equal(50f, X(first), 3);
        // Paused at 0.5 s into the first step: a further second of frames moves neither tween, so
        // the second step hasn't started.
        sequence.PauseSequence();
        Host.Frames(4, 0.25f);
        Assert.False(sequence.isPlaying);
        Assert.Equal(50f, X(first), 3);
        Assert.Equal(0f, X(second));
        // Playing resumes at the paused point: 0.5 s more finishes the first step, and 1.25 s
        // after that the second is done too and the sequence stops, with one start and one
        // completion.
        sequence.PlaySequence();
        Host.Frames(2, 0.25f);
        Assert.Equal(100f, X(first), 3);
        Host.Frames(5, 0.25f);
        Assert.Equal(100f, X(second), 3);
        Assert.False(sequence.isPlaying);
        Assert.Equal((1, 1), (started, completed));

        // Reversing starts from the last step, so after 0.5 s the second tween is halfway back and
        // the first hasn't moved.
        sequence.PlayReverse();
        Host.Frames(2, 0.25f);
        Assert.Equal(50f, X(second), 3);
        Assert.Equal(100f, X(first), 3);
        // Killing all sequences freezes them where they are: two more seconds change neither
        // tween.
        AimSequenceManager.KillAllSequences();
        Host.Frames(8, 0.25f);
        Assert.Equal(50f, X(second), 3);
        Assert.Equal(100f, X(first), 3);
        // ForceInit puts every step at its start and ForceFinish at its end, both without frames;
        // the start and completion counts end at two each.
        sequence.ForceInit();
        Assert.Equal((0f, 0f), (X(first), X(second)));
        sequence.ForceFinish();
        Assert.Equal((100f, 100f), (X(first), X(second)));
        Assert.Equal((2, 2), (started, completed));
    }

    [Fact]
    public void TheBackKeyRunsTheTopActionUnlessATransitionRuns()
    {
        // The start scene creates the BackButton and TransitionManager singletons used below.
        StartScene.Create();
        Host.Frames(2);
        BackButton back = BackButton.Instance;
        var ran = new List<string>();
        Action first = () => ran.Add("first"), second = () => ran.Add("second"), third = () => ran.Add("third");
        back.AddAction(first);
        back.AddAction(second);
        // Three actions are pushed and the middle one removed, leaving first under third.
        back.AddActionAndCheck(third);
        back.RemoveAction(second);

        // Escape runs only the top action, third.
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(new[] { "third" }, ran);
        // While a transition is flagged, Escape runs nothing.
        TransitionManager.Instance.IsTransition = true;
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(new[] { "third" }, ran);
        TransitionManager.Instance.IsTransition = false;
        // A panel's Back runs the next action, first, which is still what AccessPoiceAction
        // returns afterwards.
        NewPanel<Topbar>("Bar").Back();
        Assert.Equal(new[] { "third", "first" }, ran);
        Assert.Same(first, back.AccessPoiceAction);

        // Neither call adds to the list, so the count stays at two, also after an action is added
        // and Clear is called.
        back.ExecuteBackButtonAction();
        back.AddAction(second);
        back.Clear();
        back.ExecuteBackButtonAction();
        Assert.Equal(2, ran.Count);
    }

    [Fact]
    public void TitlesTogglesControlsAndTheCreditsBarShowTheirState()
    {
        StartScene.Create();
        Host.Frames(2);
        Text[] titles = { Place<Text>("Title1"), Place<Text>("Title2") };
        foreach (Text title in titles) Place<TopbarTitle>("Titled", t => t.lbTitle = title);
        // One static call sets the text of every TopbarTitle's label.
        TopbarTitle._UpdateTitle("GARAGE");
        Assert.All(titles, title => Assert.Equal("GARAGE", title.text));

        CustomToggle toggle = Place<CustomToggle>("Toggle", t => { t.image_On = Place<Image>("On"); t.image_Off = Place<Image>("Off"); });
        // After a frame the toggle starts off, with only the off image shown; Toggle swaps the
        // images and ToggleOff clears isActive.
        Host.Frame();
        Assert.Equal((false, true), (toggle.image_On.enabled, toggle.image_Off.enabled));
        toggle.Toggle();
        Assert.Equal((true, false), (toggle.image_On.enabled, toggle.image_Off.enabled));
        toggle.ToggleOff();
        Assert.False(toggle.isActive);

        GameObject hut = new GameObject("Controls");
        // The hut stays inactive until both controls and its control list are set.
        hut.SetActive(false);
        var controls = new List<UIControl>();
        foreach (ControlType type in new[] { ControlType.Wheel, ControlType.Accelerometer })
        {
            GameObject go = new GameObject(type.ToString());
            go.transform.SetParent(hut.transform);
            UIControl control = go.AddComponent<UIControl>();
            control.control = type;
            control.sprite = go.AddComponent<Image>();
            // A fully transparent fade-out colour, so an unselected control is checked as clear.
            control.colorFadeout = new Color(0f, 0f, 0f, 0f);
            controls.Add(control);
        }
        hut.AddComponent<UIControlsHut>().controls = controls.ToArray();
        hut.SetActive(true);
        // Clicking the accelerometer control saves it as the profile's control type; the selected
        // control turns white and the other takes its fade-out colour.
        ExecuteEvents.Execute(controls[1].gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
        Host.Frame();
        Assert.Equal(ControlType.Accelerometer, ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.controlType);
        Assert.Equal((new Color(0f, 0f, 0f, 0f), Color.white), (controls[0].sprite.color, controls[1].sprite.color));

        UITopbarEconomy economy = NewPanel<UITopbarEconomy>("Economy");
        economy.lbCurrency = Place<Text>("Credits");
        // Turning the economy bar off and on again makes it read the currency after lbCurrency was
        // assigned.
        economy.gameObject.SetActive(false);
        economy.gameObject.SetActive(true);
        PlayerInfo player = ManagerPlayerData.instance.GetDefaultPlayerInfo();
        Assert.Equal(player.playerPersistentData.totalCurrency.ToString(), economy.lbCurrency.text);
        // The label updates as soon as the value is set, with no frame in between.
        player.playerPersistentData.totalCurrency = 1234;
        Assert.Equal("1234", economy.lbCurrency.text);
    }

    [Fact]
    public void AnAspectLayoutAppliesTheNearestSavedRect()
    {
        Camera camera = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject editor = new GameObject("Editing");
        RectTransform rect = editor.AddComponent<RectTransform>();
        RectTransformByAspect saved = editor.AddComponent<RectTransformByAspect>();
        // Each call saves the current rect under that aspect. The second 2.2 replaces the first,
        // so three entries remain, for 1.33, 1.78 and 2.2.
        foreach (float aspect in new[] { 1.33f, 2.2f, 1.78f, 2.2f })
        {
            rect.sizeDelta = new Vector2(aspect * 100f, 10f);
            saved.SetupAspecRatioConfig(aspect);
        }
        Assert.Equal(3, saved.rectData.Length);

        // At aspect 2 the nearest saved entry is 2.2 (0.2 away, against 0.22 for 1.78), so its 220
        // by 10 size is applied when the layout activates.
        camera.aspect = 2f;
        GameObject go = new GameObject("Layout");
        go.SetActive(false);
        RectTransform applied = go.AddComponent<RectTransform>();
        go.AddComponent<RectTransformByAspect>().rectData = saved.rectData;
        go.SetActive(true);
        Assert.Equal(new Vector2(220f, 10f), applied.sizeDelta);
        // At 1.4 the nearest is 1.33, 0.07 away, giving 133 by 10 once the config is applied
        // again.
        camera.aspect = 1.4f;
        go.GetComponent<RectTransformByAspect>().SetApproximatedAspectConfig();
        Assert.Equal(new Vector2(133f, 10f), applied.sizeDelta);
    }

    [Fact]
    public void TheCarouselTurnsAPageEveryTwoSecondsWrapsAndWaitsWhileDragged()
    {
        GameObject go = new GameObject("Carousel");
        go.SetActive(false);
        ScrollRect scroll = go.AddComponent<ScrollRect>();
        GameObject content = new GameObject("Content");
        scroll.content = content.AddComponent<RectTransform>();
        // Three pages under the content for the snap to page through.
        for (int i = 0; i < 3; i++) new GameObject("Page" + i).transform.SetParent(content.transform);
        HorizontalScrollSnap snap = go.AddComponent<HorizontalScrollSnap>();
        go.AddComponent<UISnapScrollAutoPage>().scrollSnap = snap;
        go.SetActive(true);
        // Local helper that returns the snap's current page.
        int Page() { snap.GetCurrentPage(out int page); return page; }

        // Eight 0.25 s frames make two seconds and the page is still 0; the ninth frame turns it
        // to 1.
        Host.Frames(8, 0.25f);
        Assert.Equal(0, Page());
        Host.Frame(0.25f);
        Assert.Equal(1, Page());
        // Nine more frames reach the last page, where the scroll sits at normalized position 1;
        // nine after that wrap back to page 0.
        Host.Frames(9, 0.25f);
        Assert.Equal((2, 1f), (Page(), scroll.horizontalNormalizedPosition));
        Host.Frames(9, 0.25f);
        Assert.Equal(0, Page());

        // While a drag is in progress, five seconds pass without a page turn; after the drag ends
        // the timer starts over, so nine frames turn to page 1.
        ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.beginDragHandler);
        Host.Frames(20, 0.25f);
        Assert.Equal(0, Page());
        ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.endDragHandler);
        Host.Frames(9, 0.25f);
        Assert.Equal(1, Page());
    }

    [Fact]
    public void TheBackKeyOnTheHUDSavesAndOpensThePauseAndTheDailyRewardGoesByItsState()
    {
        GameScreenHandler screens = DrivingScreens();
        int saves = 0;
        // Counts saves by the hook that fires before each save.
        ManagerSaveGame.Instance.PreSaveStage += () => saves++;
        Host.Frame();
        // Shows the HUD at once, so the back key below acts on it.
        screens.hud.Show(false);

        // Escape on the HUD opens the pause and hides the HUD; the pause fills its cash label from
        // the profile, and a save has been triggered.
        Input.PressKey(KeyCode.Escape);
        Host.Frames(15);
        Assert.Equal((true, false), (screens.pause.IsShowed(), screens.hud.IsShowed()));
        Assert.Equal(Profile.totalCurrency.ToString(), screens.playerCashPause.text);
        Assert.NotEqual(0, saves);

        // With a reward waiting, the daily panel opens directly, and the back action returns to
        // the pause.
        screens.hud.GoToDailyRewards();
        Host.Frames(15);
        Assert.Equal((true, false), (screens.dailyReward.IsShowed(), screens.store.IsShowed()));
        BackButton.Instance.ExecuteBackButtonAction();
        Host.Frames(15);
        Assert.Equal((false, true), (screens.dailyReward.IsShowed(), screens.pause.IsShowed()));

        // Once the reward is claimed, going to daily rewards first enables the store; fifteen
        // frames later the store is disabled and the daily panel is shown.
        ManagerRewards.instance.ClaimNextDailyReward();
        screens.hud.GoToDailyRewards();
        Host.Frames(5);
        Assert.Equal((true, false), (screens.store.enabled, screens.dailyReward.IsShowed()));
        Host.Frames(15);
        Assert.Equal((false, true), (screens.store.enabled, screens.dailyReward.IsShowed()));
        // Back from this path leaves the pause shown, the store and daily panel not shown, and the
        // store component enabled again.
        BackButton.Instance.ExecuteBackButtonAction();
        Host.Frames(15);
        Assert.Equal((false, true), (screens.store.IsShowed(), screens.pause.IsShowed()));
        Assert.Equal((false, true), (screens.dailyReward.IsShowed(), screens.store.enabled));
    }

    [Fact]
    public void TheHUDShowsTheChosenSteeringAndSavesTheAids()
    {
        GameScreenHandler screens = DrivingScreens();
        Host.Frame();
        UIHUD hud = screens.hud;
        // Gives the HUD a car input so its steering and aid controls have a car to work on.
        hud.CarInputChange(Place<AIM_CarInput>("Car"));

        UIControlsHut controls = Place<UIControlsHut>("Controls");
        // Selecting a control type enables only the matching steering control on the HUD.
        controls.SelectControl(ControlType.Wheel);
        Assert.Equal((true, false), (hud.steerControlSteeringWheel.enabled, hud.steerControlArrows.enabled));
        controls.SelectControl(ControlType.Arrows);
        Assert.Equal((true, false), (hud.steerControlArrows.enabled, hud.steerControlSteeringWheel.enabled));

        // ABS set to default_on turns off on toggle and the button shows inactive; resetting the
        // aids puts ABS on and shows the on image.
        Profile.absMode = AIM_CarInput.DrivingAssistsMode.default_on;
        hud.ToggleABS();
        Assert.Equal((AIM_CarInput.DrivingAssistsMode.off, false), (Profile.absMode, hud.ABS_Button.isActive));
        hud.ResetAssistControls();
        Assert.Equal((AIM_CarInput.DrivingAssistsMode.on, true), (Profile.absMode, hud.ABS_Button.image_On.enabled));
    }

    [Fact]
    public void ToastsHideAfterTwoSecondsWithTheHUDOrOnATouch()
    {
        GameScreenHandler screens = DrivingScreens();
        UIJoystick joystick = Place<UIJoystick>("Joystick");
        UIInvisibleToast toast = Place<UIInvisibleToast>("Toast", t => { t.gameObject.AddComponent<Canvas>(); t.gameObject.AddComponent<GraphicRaycaster>(); t.gameObject.AddComponent<CanvasGroup>(); });

        // The toast is still shown after fifty frames and hidden after sixty-five.
        toast.Show();
        Host.Frames(50);
        Assert.True(toast.HUDIsShowed());
        Host.Frames(15);
        Assert.False(toast.HUDIsShowed());
        toast.Show();
        // Hiding the HUD hides the toast immediately.
        screens.hud.Hide();
        Assert.False(toast.HUDIsShowed());
        toast.Show();
        // A pointer down on the joystick also hides the toast at once.
        ExecuteEvents.Execute(joystick.gameObject, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        Assert.False(toast.HUDIsShowed());
    }

    [Fact]
    public void APopupSavesAndSoundsAndThePauseGoesToTheMenu()
    {
        // The game scene is loaded so that going to the main menu changes the active scene.
        GameScreenHandler screens = DrivingScreens(true);
        UINoInternet popup = NewPanel<UINoInternet>("NoInternet", screens.transform);
        int saves = 0;
        ManagerSaveGame.Instance.PreSaveStage += () => saves++;
        Host.Frame();

        // Showing the popup triggers a save and plays the popup clip on the UI source; closing
        // plays the click clip and hides it with no frame in between.
        popup.Show();
        Host.Frames(15);
        AudioSource ui = BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.SourceFX;
        Assert.Equal((true, "Audio/UI/Popup"), (saves > 0, ui.clip.name));
        popup.CloseButton();
        Assert.Equal(("Audio/UI/ButtonClick", false), (ui.clip.name, popup.IsShowed()));

        // The pause menu's main-menu button loads the main scene within two frames.
        screens.pause.GoToMainmenu();
        Host.Frames(2);
        Assert.Equal("LV_01Main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheTopBarShowsDistanceInThePlayersUnits()
    {
        GameScreenHandler screens = DrivingScreens();
        RectTransform Rect(Transform parent) { RectTransform r = new GameObject("Rect").AddComponent<RectTransform>(); r.SetParent(parent); return r; }
        // 1005 metres in metric reads "1.005 Km"; switched to imperial, 1.005 km × 0.621371 ≈
        // 0.6245, shown as "0.624 miles".
        Profile.units = UnitSystem.Metric;
        Profile.totalMetersDriven = 1005f;
        UITopbar bar = NewPanel<UITopbar>("Topbar", screens.transform, b =>
        {
            // The bar's children are set up before it wakes: a layout two levels down with one
            // RectTransform ahead of the distance label, plus a second direct child.
            RectTransform layout = Rect(Rect(b.transform));
            Rect(layout);
            Rect(b.transform);
            b.aspectRatioFitter = b.gameObject.AddComponent<AspectRatioFitter>();
            b.distanceLabel = Rect(layout).gameObject.AddComponent<Text>();
            b.currencyLabel = Place<Text>("Credits");
        });
        Host.Frame();

        // After a frame the handler has taken this bar as its current top bar, and the credits
        // label reads the total with " Credits".
        Assert.Same(bar, screens.currentTopbarPanel);
        Assert.Equal(("1.005 Km", Profile.totalCurrency + " Credits"), (bar.distanceLabel.text, bar.currencyLabel.text));
        bar.Show(false);
        // Changing units updates the label without a frame.
        Profile.units = UnitSystem.Imperial;
        Assert.Equal("0.624 miles", bar.distanceLabel.text);
    }
}
