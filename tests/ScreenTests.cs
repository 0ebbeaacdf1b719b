using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class ScreenTests : World
{
    // A hidden screen as the scene holds it: Canvas and a disabled GraphicRaycaster beside the panel.
    private static T NewPanel<T>(string name) where T : Panel
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.AddComponent<Canvas>();
        go.AddComponent<GraphicRaycaster>().enabled = false;
        T panel = go.AddComponent<T>();
        go.SetActive(true);
        return panel;
    }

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

    private static float X(AimUIFX_Tween tween) => tween.animationTarget.localPosition.x;

    [Fact]
    public void APanelPlaysItsTweensAndTurnsInputOnAfterTheDelay()
    {
        var raised = new List<(Panel, bool)>();
        Panel.PanelShowed = (panel, show) => raised.Add((panel, show));
        Topbar bar = NewPanel<Topbar>("Bar");
        AimUIFX_TweenPosition_Simple mover = Mover(bar.transform, 100f, 0.5f);
        Host.Frame();

        bar.Show();
        Assert.False(bar.IsShowed());
        Host.Frames(5);
        Assert.False(bar.IsShowed());
        Host.Frames(10);
        Assert.True(bar.IsShowed());
        Assert.Equal(100f, X(mover));

        bar.Hide();
        Assert.False(bar.IsShowed());
        Host.Frames(20);
        Assert.Equal(0f, X(mover));
        bar.Show(false);
        Assert.True(bar.IsShowed());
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
        color.playOnAwake = true;
        go.SetActive(true);
        AimUIFX_TweenPosition_Simple looping = Mover(null, 100f, 1f);
        looping.loop = true;
        AimUIFX_TweenPosition_Simple overshoot = Mover(null, 100f, 1f);
        overshoot.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 2f));
        AimUIFX_TweenPosition_Simple driven = Mover(null, 100f, 1f);
        GameObject complexObject = new GameObject("Complex");
        AimUIFX_ComplexTween complex = complexObject.AddComponent<AimUIFX_ComplexTween>();
        complex.fx_Array = new AimUIFX_Tween[] { driven };
        Host.Frame(0f);
        looping.PlayForward(true);
        overshoot.PlayForward(true);
        complex.PlayAnimation();

        Host.Frames(2, 0.25f);
        Assert.Equal(0.5f, image.color.r, 3);
        Assert.Equal(50f, X(looping), 3);
        Assert.Equal(100f, X(overshoot), 3);
        Assert.Equal(50f, X(driven), 3);

        Host.Frames(3, 0.25f);
        Assert.Equal(Color.white, image.color);
        Assert.Equal(25f, X(looping), 3);
        Assert.Equal(200f, X(overshoot), 3);
        Assert.Equal(100f, X(driven), 3);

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
        go.AddComponent<AimSequenceManager>();
        AimSequence sequence = go.AddComponent<AimSequence>();
        sequence.sequenceSteps = new List<AimSequenceStep> { new AimSequenceStep { tween = first, time = 1f }, new AimSequenceStep { tween = second, time = 1f } };
        int started = 0, completed = 0;
        sequence.OnSequenceStart.AddListener(() => started++);
        sequence.OnSequenceComplete.AddListener(() => completed++);
        Host.Frame(0f);
        Assert.True(AimSequenceManager.IsSystemEnabled());
        Assert.Equal(2f, sequence.seqDuration);

        sequence.PlaySequence();
        Host.Frames(2, 0.25f);
        Assert.Equal(50f, X(first), 3);
        sequence.PauseSequence();
        Host.Frames(4, 0.25f);
        Assert.False(sequence.isPlaying);
        Assert.Equal(50f, X(first), 3);
        Assert.Equal(0f, X(second));
        sequence.PlaySequence();
        Host.Frames(2, 0.25f);
        Assert.Equal(100f, X(first), 3);
        Host.Frames(5, 0.25f);
        Assert.Equal(100f, X(second), 3);
        Assert.False(sequence.isPlaying);
        Assert.Equal((1, 1), (started, completed));

        sequence.PlayReverse();
        Host.Frames(2, 0.25f);
        Assert.Equal(50f, X(second), 3);
        Assert.Equal(100f, X(first), 3);
        AimSequenceManager.KillAllSequences();
        Host.Frames(8, 0.25f);
        Assert.Equal(50f, X(second), 3);
        Assert.Equal(100f, X(first), 3);
        sequence.ForceInit();
        Assert.Equal((0f, 0f), (X(first), X(second)));
        sequence.ForceFinish();
        Assert.Equal((100f, 100f), (X(first), X(second)));
        Assert.Equal((2, 2), (started, completed));
    }

    [Fact]
    public void TheBackKeyRunsTheTopActionUnlessATransitionRuns()
    {
        StartScene.Create();
        Host.Frames(2);
        BackButton back = BackButton.Instance;
        var ran = new List<string>();
        Action first = () => ran.Add("first"), second = () => ran.Add("second"), third = () => ran.Add("third");
        back.AddAction(first);
        back.AddAction(second);
        back.AddActionAndCheck(third);
        back.RemoveAction(second);

        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(new[] { "third" }, ran);
        TransitionManager.Instance.IsTransition = true;
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(new[] { "third" }, ran);
        TransitionManager.Instance.IsTransition = false;
        NewPanel<Topbar>("Bar").Back();
        Assert.Equal(new[] { "third", "first" }, ran);
        Assert.Same(first, back.AccessPoiceAction);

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
        TopbarTitle._UpdateTitle("GARAGE");
        Assert.All(titles, title => Assert.Equal("GARAGE", title.text));

        CustomToggle toggle = Place<CustomToggle>("Toggle", t => { t.image_On = Place<Image>("On"); t.image_Off = Place<Image>("Off"); });
        Host.Frame();
        Assert.Equal((false, true), (toggle.image_On.enabled, toggle.image_Off.enabled));
        toggle.Toggle();
        Assert.Equal((true, false), (toggle.image_On.enabled, toggle.image_Off.enabled));
        toggle.ToggleOff();
        Assert.False(toggle.isActive);

        GameObject hut = new GameObject("Controls");
        hut.SetActive(false);
        var controls = new List<UIControl>();
        foreach (ControlType type in new[] { ControlType.Wheel, ControlType.Accelerometer })
        {
            GameObject go = new GameObject(type.ToString());
            go.transform.SetParent(hut.transform);
            UIControl control = go.AddComponent<UIControl>();
            control.control = type;
            control.sprite = go.AddComponent<Image>();
            control.colorFadeout = new Color(0f, 0f, 0f, 0f);
            controls.Add(control);
        }
        hut.AddComponent<UIControlsHut>().controls = controls.ToArray();
        hut.SetActive(true);
        ExecuteEvents.Execute(controls[1].gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
        Host.Frame();
        Assert.Equal(ControlType.Accelerometer, ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.controlType);
        Assert.Equal((new Color(0f, 0f, 0f, 0f), Color.white), (controls[0].sprite.color, controls[1].sprite.color));

        UITopbarEconomy economy = NewPanel<UITopbarEconomy>("Economy");
        economy.lbCurrency = Place<Text>("Credits");
        economy.gameObject.SetActive(false);
        economy.gameObject.SetActive(true);
        PlayerInfo player = ManagerPlayerData.instance.GetDefaultPlayerInfo();
        Assert.Equal(player.playerPersistentData.totalCurrency.ToString(), economy.lbCurrency.text);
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
        foreach (float aspect in new[] { 1.33f, 2.2f, 1.78f, 2.2f })
        {
            rect.sizeDelta = new Vector2(aspect * 100f, 10f);
            saved.SetupAspecRatioConfig(aspect);
        }
        Assert.Equal(3, saved.rectData.Length);

        camera.aspect = 2f;
        GameObject go = new GameObject("Layout");
        go.SetActive(false);
        RectTransform applied = go.AddComponent<RectTransform>();
        go.AddComponent<RectTransformByAspect>().rectData = saved.rectData;
        go.SetActive(true);
        Assert.Equal(new Vector2(220f, 10f), applied.sizeDelta);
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
        for (int i = 0; i < 3; i++) new GameObject("Page" + i).transform.SetParent(content.transform);
        HorizontalScrollSnap snap = go.AddComponent<HorizontalScrollSnap>();
        go.AddComponent<UISnapScrollAutoPage>().scrollSnap = snap;
        go.SetActive(true);
        int Page() { snap.GetCurrentPage(out int page); return page; }

        Host.Frames(8, 0.25f);
        Assert.Equal(0, Page());
        Host.Frame(0.25f);
        Assert.Equal(1, Page());
        Host.Frames(9, 0.25f);
        Assert.Equal((2, 1f), (Page(), scroll.horizontalNormalizedPosition));
        Host.Frames(9, 0.25f);
        Assert.Equal(0, Page());

        ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.beginDragHandler);
        Host.Frames(20, 0.25f);
        Assert.Equal(0, Page());
        ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.endDragHandler);
        Host.Frames(9, 0.25f);
        Assert.Equal(1, Page());
    }
}
