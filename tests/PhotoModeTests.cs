/*
 * Tests for photo mode: the photo camera rig, the photo panel, and screenshot sharing. The
 * constructor resets the shared static hooks and platform values and records every rig that opens
 * or closes. The helpers build a car, an inactive rig and a panel. Each test then drives them with
 * pointer events, frames and key presses, and checks the transforms, files, shares and analytics
 * design events they produce. The Opened and Closed lists are fields, so each test sees only the
 * rigs opened or closed during its own run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PhotoModeTests : World
{
    /// <summary>
    /// Rigs reported through the static Opened callback, in order. Tests use the first entry to
    /// reach a rig the panel spawned itself.
    /// </summary>
    private readonly List<PhotoModeCamLogic> opened = new List<PhotoModeCamLogic>();
    private readonly List<PhotoModeCamLogic> closed = new List<PhotoModeCamLogic>();

    /// <summary>
    /// Clears global state a previous test could leave: the panel-shown hook, recorded shares and
    /// design events, input, and the platform and network values. The screen is set to 8 by 4
    /// pixels, so captured images are that size.
    /// </summary>
    public PhotoModeTests()
    {
        PhotoModeCamLogic.Opened = l => opened.Add(l);
        PhotoModeCamLogic.Closed = l => closed.Add(l);
        ScreenHandler.PanelShowed = null;
        NativeShare.Shared.Clear();
        GameAnalytics.DesignEvents.Clear();
        GetInstallerPlugin.installerPackageName = "com.android.vending";
        Input.ResetInputAxes();
        Input.mousePosition = Vector3.zero;
        Application.platform = RuntimePlatform.Android;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Screen.width = 8;
        Screen.height = 4;
    }

    [Fact]
    public void ScreenshotIsWrittenAndSharedWithTheObjectiveOnceReadable()
    {
        // The objective string is expected at the end of the share title and the share text.
        Place<GameManager>("GameManager", g => g.ObjectiveString = "Reach the airport");
        GameObject cam = new GameObject("Main Camera");
        // The tag lets Camera.main find this camera. The later check shows the capture puts
        // targetTexture back to null once it finishes.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        ShareScreenshot share = cam.AddComponent<ShareScreenshot>();
        string image = Path.Combine(Application.persistentDataPath, "Shared_Image.png");

        share.TakeScreenshotAndShareIt();
        // Compares the first four bytes of the written file with the PNG signature.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(image).Take(4));
        Assert.Null(Camera.main.targetTexture);
        NativeShare shared = Assert.Single(NativeShare.Shared);
        Assert.Equal(new[] { image }, shared.Files);
        Assert.EndsWith("Reach the airport", shared.Title);
        Assert.EndsWith("\nReach the airport", shared.Text);

        // While another writer holds the file, the share waits for it.
        using (new FileStream(image, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        {
            // With the exclusive FileStream still open, three frames pass and no second share
            // appears. After the stream is disposed, one frame is enough for the waiting coroutine
            // to share again, which gives a count of 2.
            share.StartCoroutine("WaitToFileAndShare");
            Host.Frames(3);
            Assert.Single(NativeShare.Shared);
        }
        Host.Frame();
        Assert.Equal(2, NativeShare.Shared.Count);
    }

    // The photo camera and panel stand on Panel, ScreenHandler.PanelShowed and UIPause (the screen
    // framework, issue 5): these tests join once those are in the build.
    private static Transform Child(string name, Transform parent, Vector3 localPosition = default)
    {
        // Creates a named child under parent at the given local offset. Rig and PhotoPanel use it
        // to build their hierarchies.
        Transform t = new GameObject(name).transform;
        t.SetParent(parent);
        t.localPosition = localPosition;
        return t;
    }

    // The photo rig, left inactive (as the prefab is): axes that follow targets, camera 6 m back.
    private static PhotoModeCamLogic Rig()
    {
        // The root stays inactive so the rig's Opened callback fires only when the test activates
        // it. That is why the later check finds exactly one opened rig. There are two parallel
        // chains: the _T transforms take the target angles and distance, and the yawAxis,
        // pitchAxis and camTransform chain eases toward them.
        GameObject root = new GameObject("PhotoModeRig");
        root.SetActive(false);
        PhotoModeCamLogic rig = root.AddComponent<PhotoModeCamLogic>();
        rig.yawAxis = Child("yawAxis", root.transform);
        rig.pitchAxis = Child("pitchAxis", rig.yawAxis);
        rig.camTransform = Child("camTransform", rig.pitchAxis, new Vector3(0f, 0f, -6f));
        rig.yaw_T = Child("yaw_T", root.transform);
        rig.pitch_T = Child("pitch_T", rig.yaw_T);
        rig.camera_T = Child("camera_T", rig.pitch_T, new Vector3(0f, 0f, -6f));
        return rig;
    }

    // The action phase's player car, reached through its gatherer.
    private static CarStatus Car()
    {
        // ActionPhaseLogic is created before the car. The car's position of (10, 0, 5) is where
        // the test expects the rig to move when it opens.
        new GameObject("ActionPhase").AddComponent<ActionPhaseLogic>();
        GameObject car = new GameObject("PlayerCar");
        car.tag = "Player";
        car.transform.position = new Vector3(10f, 0f, 5f);
        car.AddComponent<AIM_CarInput>();
        CarStatus status = car.AddComponent<CarStatus>();
        status.carID = CarID.car_001;
        car.AddComponent<ReferencesGatherer>();
        return status;
    }

    private static UIPhotoMode PhotoPanel(PhotoModeCamLogic prefab)
    {
        // The panel object stays inactive while its fields and prefab are wired, so its start-up
        // code runs only once every reference is set. The final Frame lets that code run before
        // the panel is returned.
        GameObject go = new GameObject("UIPhotoMode");
        go.SetActive(false);
        go.AddComponent<Canvas>();
        go.AddComponent<GraphicRaycaster>();
        UIPhotoMode panel = go.AddComponent<UIPhotoMode>();
        panel.photoModeCreation = Child("Creation", go.transform).gameObject;
        panel.photoModePreview = Child("Preview", go.transform).gameObject;
        panel.photoModeSending = Child("Sending", go.transform).gameObject;
        panel.screenShotImage = Child("Shot", go.transform).gameObject.AddComponent<RawImage>();
        panel.addsGroup = Child("Ads", go.transform).gameObject;
        panel.shareText = Child("ShareText", go.transform).gameObject.AddComponent<Text>();
        panel.slider = Child("Roll", panel.photoModeCreation.transform).gameObject.AddComponent<Slider>();
        panel.repairButton = Child("Repair", panel.photoModeCreation.transform).gameObject.AddComponent<Button>();
        // Registers the rig under the name PhotoModeRig and also assigns it as the panel's prefab,
        // so the panel can instantiate it.
        Host.RegisterPrefab("PhotoModeRig", prefab.gameObject);
        panel.photoModePrefab = prefab.gameObject;
        go.SetActive(true);
        Place<ManagerAnalytics>("ManagerAnalytics");
        Place<ManagerChallengeData>("ManagerChallengeData");
        Host.Frame();
        return panel;
    }

    private static void Pointer(GameObject target, bool down, Vector2 position)
    {
        // The event data is built without an EventSystem. ExecuteEvents then calls the target's
        // pointer-down or pointer-up handler directly.
        var data = new PointerEventData(null) { position = position };
        if (down) ExecuteEvents.Execute(target, data, ExecuteEvents.pointerDownHandler);
        else ExecuteEvents.Execute(target, data, ExecuteEvents.pointerUpHandler);
    }

    /// <summary>
    /// Returns the parameters of the most recent design event with this name. Last throws if no
    /// such event was logged.
    /// </summary>
    private Dictionary<string, object> Logged(string name) => GameAnalytics.DesignEvents.Last(e => e.Key == name).Value;

    [Fact]
    public void PhotoCameraTurnsRollsZoomsAndCloses()
    {
        CarStatus car = Car();
        PhotoModeRotateArea area = new GameObject("RotateArea").AddComponent<PhotoModeRotateArea>();
        PhotoModeCamLogic rig = Rig();
        // The time scale is set before activation. After the close, the test finds 0.25 restored,
        // even though it was changed to 1 in between.
        Time.timeScale = 0.25f;
        rig.gameObject.SetActive(true);

        Assert.Same(rig, Assert.Single(opened));
        Assert.Equal(car.transform.position, rig.transform.position);

        // A drag of 50 px to the right turns the yaw by 10 degrees; the axis eases after it.
        Pointer(area.gameObject, true, new Vector2(100f, 100f));
        Input.mousePosition = new Vector3(150f, 100f, 0f);
        Host.Frames(40);
        Assert.Equal(10f, rig.yaw_T.localEulerAngles.y, 2);
        Assert.Equal(10f, rig.yawAxis.localEulerAngles.y, 1);
        Pointer(area.gameObject, false, new Vector2(150f, 100f));
        // After the pointer-up, moving the mouse to x = 400 leaves the yaw at 10, so turning
        // follows the mouse only while the pointer is down.
        Input.mousePosition = new Vector3(400f, 100f, 0f);
        Host.Frame();
        Assert.Equal(10f, rig.yaw_T.localEulerAngles.y, 2);

        // A slider value of 0.25 gives a roll of 45 degrees on camera_T.
        area.OnSliderValueChanged(0.25f);
        Assert.Equal(45f, rig.camera_T.localEulerAngles.z, 2);

        // Two fingers spreading 200 px bring the camera 2 m closer.
        Pointer(area.gameObject, true, new Vector2(100f, 100f));
        // The fingers start 100 px apart and end 300 px apart, a spread of 200 px. The camera's
        // distance goes from 6 m to 4 m, which is 0.01 m per pixel.
        Input.touches = new[] { new Touch { position = new Vector2(100f, 100f) }, new Touch { position = new Vector2(200f, 100f) } };
        Host.Frame();
        Input.touches = new[] { new Touch { position = new Vector2(0f, 100f) }, new Touch { position = new Vector2(300f, 100f) } };
        Host.Frames(40);
        Assert.Equal(4f, rig.camTransform.localPosition.magnitude, 2);
        Pointer(area.gameObject, false, Vector2.zero);

        // The pause panel showing closes it: rotation, zoom and time scale come back.
        Time.timeScale = 1f;
        GameObject pauseObject = new GameObject("Pause");
        pauseObject.SetActive(false);
        UIPause pause = pauseObject.AddComponent<UIPause>();
        // The hook is called with false first, and no close is recorded. Only the call with true
        // closes the rig, which then puts back the yaw, the 6 m distance and the time scale it saw
        // when it opened.
        ScreenHandler.PanelShowed(pause, false);
        Assert.Empty(closed);
        ScreenHandler.PanelShowed(pause, true);
        Assert.Same(rig, Assert.Single(closed));
        Assert.Equal(0.25f, Time.timeScale);
        Assert.Equal(0f, rig.yawAxis.localEulerAngles.y, 2);
        Assert.Equal(6f, rig.camTransform.localPosition.magnitude, 2);

        // Once the rig is gone, the pause panel no longer reaches it.
        Object.Destroy(rig.gameObject);
        // One frame after the destroy, the hook is null again, so the rig clears the PanelShowed
        // hook when it is destroyed.
        Host.Frame();
        Assert.Null(ScreenHandler.PanelShowed);
    }

    [Fact]
    public void PanelMakesTheRigOnceAndWarnsOffline()
    {
        Car();
        UIPhotoMode panel = PhotoPanel(Rig());

        // Show is called twice, yet only one rig is opened, so a second Show reuses the existing
        // rig.
        panel.Show();
        panel.Show();
        PhotoModeCamLogic rig = Assert.Single(opened);
        Assert.True(rig.gameObject.activeSelf);
        Assert.True(panel.photoModeCreation.activeSelf);
        Assert.False(panel.photoModePreview.activeSelf);
        Assert.True(panel.repairButton.interactable);
        panel.Hide();
        Host.Frame();
        // Unity's overloaded == reports a destroyed object as null. Assert.Null would still see
        // the live C# reference.
        Assert.True(rig == null);

        // With no network, a fresh Show spawns a second rig, shows the warning text, and disables
        // repair, the image and the ads group.
        Application.internetReachability = NetworkReachability.NotReachable;
        panel.Show();
        Assert.Equal(2, opened.Count);
        Assert.StartsWith("Network connection not detected!", panel.shareText.text);
        Assert.False(panel.repairButton.interactable);
        Assert.False(panel.screenShotImage.enabled);
        Assert.False(panel.addsGroup.activeSelf);
    }

    [Fact]
    public void ShareClickWritesThePhotoAndBringsTheControlsBack()
    {
        Car();
        UIPhotoMode panel = PhotoPanel(Rig());
        panel.Show();
        string photo = Path.Combine(Application.persistentDataPath, "Share.jpg");

        // ShareClick hides the roll slider, disables repair and shows the preview at once. The
        // photo itself is written on the next frame.
        panel.ShareClick();
        Assert.False(panel.slider.gameObject.activeSelf);
        Assert.False(panel.repairButton.interactable);
        Assert.True(panel.photoModePreview.activeSelf);
        // The file is deleted before the frame, so the bytes read afterwards must come from this
        // share.
        File.Delete(photo);
        Host.Frame();
        byte[] png = File.ReadAllBytes(photo);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // Bytes 16 to 19 of a PNG hold the image width in big-endian order, so a value of 8 at
        // byte 19 matches Screen.width.
        Assert.Equal(8, png[19]);
        Assert.True(panel.slider.gameObject.activeSelf);
        Assert.True(panel.repairButton.interactable);

        // Returning from the preview logs PHOTO_REPEAT with the car's ID. After one frame it also
        // leaves a texture in the enabled screenshot image.
        panel.BackFromModePreviewClick();
        Host.Frame();
        Assert.True(panel.screenShotImage.enabled && panel.screenShotImage.texture != null);
        Assert.Equal(CarID.car_001, Logged("PHOTO_REPEAT")["BIKE_ID"]);
        Assert.True(panel.photoModeCreation.activeSelf);
        Assert.False(panel.photoModePreview.activeSelf);
    }

    [Fact]
    public void SendShareClickSharesThePhotoOrTakesItAgain()
    {
        Car();
        UIPhotoMode panel = PhotoPanel(Rig());
        panel.Show();
        panel.ShareClick();
        Host.Frame();
        string photo = Path.Combine(Application.persistentDataPath, "Share.jpg");

        panel.SendShareClick();
        NativeShare shared = Assert.Single(NativeShare.Shared);
        Assert.Equal(new[] { photo }, shared.Files);
        // The share text ends with the camera name, a dash-joined value, and the car name. The
        // design event carries the same camera name and car name.
        Assert.EndsWith("happy-dawn-car_001", shared.Text);
        Dictionary<string, object> ev = Logged("PHOTO_SHARED");
        Assert.Equal("car_001", ev["BIKE_NAME"]);
        Assert.Equal(ChallengeID.none, ev["CHALLENGE_ID"]);
        Assert.Equal("happy", ev["CAMERA"]);

        // With no photo on disk the share cannot run: the photo is taken again, the panel closes
        // (the back key, as the start object holds it, has nothing to return to).
        Place<BackButton>("BackButton");
        PhotoModeCamLogic rig = opened[0];
        File.Delete(photo);
        // With the photo deleted, no new share is made but the file is written again. PHOTO_SHARED
        // is still logged a second time, and the rig is gone one frame later.
        panel.SendShareClick();
        Assert.Single(NativeShare.Shared);
        Assert.True(File.Exists(photo));
        Assert.Equal(2, GameAnalytics.DesignEvents.Count(e => e.Key == "PHOTO_SHARED"));
        Host.Frame();
        Assert.True(rig == null);
    }

    [Fact]
    public void ThePausesPhotoButtonOpensPhotoModeOnTheRunningChallengeAndTheBackKeyOrItsOwnBackReturns()
    {
        // Builds the driving screens, places a car and the photo panel, then selects the trial_1
        // challenge so the logged events carry it.
        GameScreenHandler screens = ScreenTests.DrivingScreens();
        Car();
        screens.photoMode = PhotoPanel(Rig());
        Place<ChallengeManager>("Challenges", c => c.CurrentChallenge = ManagerChallengeData.instance.GetChallengeByID(ChallengeID.trial_1));
        screens.pause.Show(false);

        screens.pause.GoToPhotoMode();
        // Fifteen frames are allowed for each screen transition before the visible screens are
        // checked.
        Host.Frames(15);
        Assert.Equal((false, true), (screens.pause.IsShowed(), screens.photoMode.IsShowed()));
        // The repair click logs PHOTO_REPEAT with the car name and the running challenge's ID.
        screens.photoMode.RpeairClick();
        Dictionary<string, object> ev = Logged("PHOTO_REPEAT");
        Assert.Equal(("car_001", ChallengeID.trial_1), (ev["BIKE_NAME"], ev["CHALLENGE_ID"]));

        // Escape returns to the pause screen and closes exactly the first opened rig.
        Input.PressKey(KeyCode.Escape);
        Host.Frames(15);
        Assert.Equal((true, false), (screens.pause.IsShowed(), screens.photoMode.IsShowed()));
        Assert.Same(opened[0], Assert.Single(closed));

        // Photo mode's own back returns the same way, and its return leaves the back key.
        screens.pause.GoToPhotoMode();
        Host.Frames(15);
        screens.photoMode.Back();
        Host.Frames(15);
        // After photo mode's own Back, the back-key action stack is empty, so the return removes
        // the entry photo mode had pushed.
        Assert.Equal((true, false, 0), (screens.pause.IsShowed(), screens.photoMode.IsShowed(), BackButton.Instance.actionsStack.Count));
    }
}
