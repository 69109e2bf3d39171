/*
 * Drives the full scene end to end. Each test loads a scene with Load, moves simulated time
 * forward with Run or with single frames, and sends native bridge messages with Message. It then
 * checks UI state, camera state, the log Output and the calls recorded in Native.Calls. Width, Tap
 * and Track read a label's size, tap a hotspot, and make the image target found or lost. Several
 * tests clear Native.Calls just before the step under test, so the assertions after it see only
 * the calls that step produced.
 */
using Solmedex.iGuide;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;
using Xunit;

/// The scene as the example builds it, started and driven as the host does.
public class AppTests : SceneTest
{
    /// <summary>
    /// Horizontal size of the named RectTransform. The tests treat a label or stalk as closed when
    /// this is 0, and as open when it equals its text's preferred width plus a fixed amount.
    /// </summary>
    static float Width(string name)
    {
        return Find<RectTransform>(name).sizeDelta.x;
    }

    /// <summary>
    /// Calls the hotspot's click handler directly rather than going through pointer input, so no
    /// touch events are needed.
    /// </summary>
    static void Tap(string hotspot)
    {
        Find<HotspotClickService>(hotspot).OnHotspotClicked();
    }

    /// <summary>
    /// Enabling both decoy renderers is how these tests make the target count as found; disabling
    /// them makes it count as lost.
    /// </summary>
    static void Track(bool found)
    {
        Find<Renderer>("TargetDecoy").enabled = found;
        Find<Renderer>("ClimateDecoy").enabled = found;
    }

    /// <summary>
    /// The AR scene reports one view layer and the AR_Mode screen, while an image-mode scene
    /// reports two layers and Image_Mode.
    /// </summary>
    [Theory]
    [InlineData(Scenes.MainAR, "setViewLayerCount(1)", "setUnityAnalyticsScreenName(AR_Mode)")]
    [InlineData("LeftHandDriveWithBasicTouchDisplay", "setViewLayerCount(2)", "setUnityAnalyticsScreenName(Image_Mode)")]
    public void StartUpHidesTheLoadingScreenAndTellsNative(string scene, string layers, string screen)
    {
        // After 0.03 seconds the layer count and screen name have already been sent, but startup
        // is not yet reported complete, and the gyro button is still disabled and fully
        // transparent.
        Load(scene, 0.03f);
        Assert.DoesNotContain("unityStartupComplete()", Native.Calls);
        Assert.Contains(layers, Native.Calls);
        Assert.Contains(screen, Native.Calls);
        Assert.Equal(1, SceneCounterMonitor.instance.GetCurrentSceneCount());
        Button gyro = Find<Button>("GyroButton");
        Assert.False(gyro.interactable);
        Assert.Equal(0f, gyro.image.color.a);
        // By 0.13 seconds startup is complete and the gear hotspot is interactable. By 0.63 it is
        // no longer interactable, and by 4.63 the loading screen has faded to 0 and the image
        // search button sits at y -870.
        Run(0.1f);
        Assert.Contains("unityStartupComplete()", Native.Calls);
        Assert.True(Find<Button>(Gear).interactable);
        Run(0.5f);
        Assert.False(Find<Button>(Gear).interactable);
        Run(4f);
        Assert.Equal(0f, Find<CanvasGroup>("LoadingScreen").alpha);
        Assert.Equal(-870f, GameObject.Find("ImageSearchButton").transform.localPosition.y, 1);
    }

    [Fact]
    public void NativeMessagesReachTheirHandlersAndUnknownOnesAreLogged()
    {
        Load();
        // Pause and Resume are known messages and log their handlers' text. Any other name is
        // logged as an error with the name appended.
        Message("Pause");
        Assert.Contains("App has been paused in the background", Output);
        Message("Resume");
        Assert.Contains("App has been unpaused!", Output);
        Message("Bogus");
        Assert.Contains("Error: Unknown native bridge event message received from native code Bogus", Output);
    }

    [Fact]
    public void NativeSettingsComeFromTheNativeSide()
    {
        // No scene is loaded here; the bridge singleton answers straight from the native side. The
        // handedness and infotainment returned match the scene picked in
        // TheImageSearchButtonLoadsTheSceneForTheCar.
        INativeBridge bridge = NativeBridge.Instance;
        Assert.Equal(CarModel.Hse, bridge.GetCarModel());
        Assert.Equal(Interior.AcornEbony, bridge.GetCarInterior());
        Assert.Equal(Infotainment.InControlTouchProAkaNGI, bridge.GetInfotainment());
        Assert.Equal(CarHandedness.LeftHandDrive, bridge.GetCarHandedness());
        Assert.Equal(TextDirection.LEFT_TO_RIGHT, bridge.GetI18NTextDirection());
        Assert.Equal("Gear Selector", bridge.GetI18NStringMap()["hotspot_gear_selector"]);
        Assert.True(bridge.IsLoggingEnabled());
        Assert.Equal(7, bridge.GetNativeInt());
    }

    [Fact]
    public void TextsComeFromTheNativeStringMap()
    {
        Load();
        // One map entry feeds the I18N lookup and the hotspot's label and stalk texts, so one
        // native string shows in all three places.
        Assert.Equal("Gear Selector", IGuideI18N.Instance.GetString(ResourceKey.hotspot_gear_selector));
        Assert.Equal("Gear Selector", Find<Text>(Gear + " Text").text);
        Assert.Equal("Gear Selector", Find<Text>(Gear + " StalkText").text);
        Assert.Equal("Line up the outline with the dashboard", Find<Text>("InstructionsText").text);
        // Under the left-to-right direction the bridge reports, the hint is left-aligned with an
        // anchored position of (100, -8).
        Text hint = Find<Text>("HintText");
        Assert.Equal("Search by image", hint.text);
        Assert.Equal(TextAnchor.MiddleLeft, hint.alignment);
        Assert.Equal(new Vector2(100f, -8f), hint.rectTransform.anchoredPosition);
    }

    [Fact]
    public void BackWithAScreenshotOpenClosesTheOverlay()
    {
        Load();
        // Opening the centre cluster's label opens its screenshot overlay, and the 0.3 second run
        // lets it get part way in before GoBack arrives.
        Find<HotspotLabelClickService>(Centre + " Label").OnClick();
        Run(0.3f);
        // Cleared so the exact sequence below is what GoBack alone sent: layer count back to 1,
        // then the AR_Mode screen name.
        Native.Calls.Clear();
        Message("GoBack");
        Assert.Equal(new[] { "setViewLayerCount(1)", "setUnityAnalyticsScreenName(AR_Mode)" }, Native.Calls);
        // A second later the overlay and its outline have faded out, yet the AR scene is still
        // active with a scene count of 1. So GoBack closed the overlay instead of reloading.
        // Compare EyewearInstanceIsTheCurrentScenesOne, where GoBack with no overlay open brings
        // in a new Managers object.
        Run(1f);
        Assert.False(Find<ScreenshotAnimationService>(Centre + " Screenshot").IsOpen);
        Assert.Equal(0f, Find<CanvasGroup>(Centre + " Screenshot").alpha);
        Assert.Equal(0f, Find<CanvasGroup>(Centre + " Outline 1").alpha);
        Assert.Equal(Scenes.MainAR, SceneManager.GetActiveScene().name);
        Assert.Equal(1, SceneCounterMonitor.instance.GetCurrentSceneCount());
    }

    [Fact]
    public void PauseClosesAndBlacksOutAndResumeRestores()
    {
        Load();
        // The gear label is opened for a full second first, so Pause has an open label to close.
        Tap(Gear);
        Run(1f);
        // Pause takes effect before any further frame runs. The label, its width and the hotspot
        // image are shut, both transition overlays are fully opaque, and the camera is stopped and
        // deinitialised.
        Message("Pause");
        Assert.False(Label(Gear).IsOpen);
        Assert.Equal(0f, Width(Gear + " Label"));
        Assert.Equal(0f, Find<Image>(Gear).color.a);
        Assert.Equal(1f, Find<CanvasGroup>("Transition").alpha);
        Assert.Equal(1f, Find<CanvasGroup>("AppTransition").alpha);
        Assert.False(CameraDevice.Instance.IsStarted);
        Assert.False(CameraDevice.Instance.IsInitialised);
        // Cleared so the assertion shows that Resume sends only the AR_Mode screen name, not a new
        // layer count.
        Native.Calls.Clear();
        Message("Resume");
        Assert.True(CameraDevice.Instance.IsInitialised);
        Assert.True(CameraDevice.Instance.IsStarted);
        Assert.Equal(new[] { "setUnityAnalyticsScreenName(AR_Mode)" }, Native.Calls);
        // The overlays fade back to transparent within 1.6 seconds of Resume.
        Run(1.6f);
        Assert.Equal(0f, Find<CanvasGroup>("Transition").alpha);
        Assert.Equal(0f, Find<CanvasGroup>("AppTransition").alpha);
    }

    [Fact]
    public void ReinitLoadsTheMainSceneOnlyFromImageSearch()
    {
        Load();
        GameObject canvas = GameObject.Find("Canvas");
        // In the AR scene Reinit logs an error and leaves the scene alone. GameObject.Find
        // returning the very same Canvas object shows nothing was reloaded.
        Message("Reinit");
        Run(0.1f);
        Assert.Contains("Operation invalid. Already in AR scene!", Output);
        Assert.Same(canvas, GameObject.Find("Canvas"));

        // From an image-mode scene, Reinit covers the screen with the transition overlay at once,
        // and the AR scene is active after a single frame.
        Load("RightHandDriveWithBasicTouchDisplay");
        Message("Reinit");
        Assert.Equal(1f, Find<CanvasGroup>("Transition").alpha);
        Player.RunFrame(1f / 30f);
        Assert.Equal(Scenes.MainAR, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FindingTheTargetOpensTheSceneAndLosingItClosesIt()
    {
        Load(seconds: 2f);
        // Tracking state is cleared before the target is found; the gyro reset log and the spline
        // drawing below are what that find produces.
        SplineAnimationTimer.Instance.SetWasTrackingToFalse();
        Track(true);
        Run(0.1f);
        Assert.True(Find<Button>(Gear).interactable);
        Assert.False(Find<OutlineInstructionsViewer>("OutlineInstructions").IsInstructionsOut);
        Assert.Contains("Resetting the gyro", Output);
        // 0.1 seconds after the find, the gear spline is part drawn (progress between 0.01 and
        // 0.5) while the cruise spline is already complete, so the splines do not all start
        // together.
        MeshSpline gearSpline = Find<MeshSpline>(Gear + " Spline");
        Assert.InRange(gearSpline.progress, 0.01f, 0.5f);
        Assert.Equal(1f, Find<MeshSpline>(Cruise + " Spline").progress);
        // After 2.6 seconds in total the gear spline is complete, the help outline is hidden, the
        // image search button has moved to y -1010, and the gear stalk is as wide as its text's
        // preferred width plus 10.
        Run(2.5f);
        Assert.Equal(1f, gearSpline.progress);
        Assert.Equal(0f, Find<CanvasGroup>("HelpOutline").alpha);
        Assert.Equal(-1010f, GameObject.Find("ImageSearchButton").transform.localPosition.y, 1);
        Assert.Equal(Find<Text>(Gear + " StalkText").preferredWidth + 10f, Width(Gear + " Stalk"));
        Tap(Gear);
        Run(0.5f);

        // Losing the target closes everything within one frame. The hotspot is no longer
        // interactable, the label opened by the tap is shut, and the stalk width drops straight to
        // 0.
        Track(false);
        Player.RunFrame(1f / 30f);
        Assert.False(Find<Button>(Gear).interactable);
        Assert.False(Label(Gear).IsOpen);
        Assert.Equal(0f, Width(Gear + " Stalk"));
    }

    [Fact]
    public void TappingAHotspotOpensItsLabelAndTappingAgainShowsItsContent()
    {
        Load();
        // An opened label is as wide as its text's preferred width plus 52, and the tapped
        // hotspot's image is fully opaque.
        Tap(Gear);
        Run(1.5f);
        Assert.True(Label(Gear).IsOpen);
        Assert.Equal(Find<Text>(Gear + " Text").preferredWidth + 52f, Width(Gear + " Label"));
        Assert.Equal(1f, Find<Image>(Gear).color.a);
        // Tapping another hotspot moves the selection: the gear label closes and its image goes
        // transparent as the cruise label opens.
        Tap(Cruise);
        Run(1.5f);
        Assert.False(Label(Gear).IsOpen);
        Assert.True(Label(Cruise).IsOpen);
        Assert.Equal(0f, Find<Image>(Gear).color.a);
        // A second tap on an open hotspot sends its content request at once, with no run in
        // between, and closes the label. The argument is the hotspot's displayed name.
        Tap(Cruise);
        Assert.Equal("showHotspotContent(Cruise Control)", Native.Calls[Native.Calls.Count - 1]);
        Assert.False(Label(Cruise).IsOpen);
    }

    [Fact]
    public void TappingAClusterLabelOpensItsScreenshotAndOutlinesInTurn()
    {
        Load();
        Native.Calls.Clear();
        // Clicking a cluster label sends only layer count 2 and the Centre_Console_Overlay screen
        // name, and marks the screenshot open before any frame runs.
        Find<HotspotLabelClickService>(Centre + " Label").OnClick();
        Assert.Equal(new[] { "setViewLayerCount(2)", "setUnityAnalyticsScreenName(Centre_Console_Overlay)" }, Native.Calls);
        Assert.True(Find<ScreenshotAnimationService>(Centre + " Screenshot").IsOpen);
        // At 0.3 seconds the first outline is mid-fade while the second has not begun. By 1.2
        // seconds the screenshot and the second outline are fully shown, so the outlines fade in
        // one after another.
        Run(0.3f);
        Assert.InRange(Find<CanvasGroup>(Centre + " Outline 0").alpha, 0.1f, 0.9f);
        Assert.Equal(0f, Find<CanvasGroup>(Centre + " Outline 1").alpha);
        Run(0.9f);
        Assert.Equal(1f, Find<CanvasGroup>(Centre + " Screenshot").alpha);
        Assert.Equal(1f, Find<CanvasGroup>(Centre + " Outline 1").alpha);

        // With the overlay open, clicking a hotspot's label requests that hotspot's content
        // directly.
        Find<HotspotLabelClickService>(Gear + " Label").OnClick();
        Assert.Equal("showHotspotContent(Gear Selector)", Native.Calls[Native.Calls.Count - 1]);
    }

    [Fact]
    public void AStillTouchAfterTheOffScreenButtonOrTurningTheCameraAroundClosesLabels()
    {
        Load();
        Tap(Gear);
        Run(1.5f);
        // With an off-screen sensitivity of 5, the touch below moves only 3 pixels, from (300,
        // 900) to (303, 900). It counts as a still touch and closes the open gear label.
        Find<OffScreenClickHandler>("OffScreenButton").Set("offScreenButtonSensitivity", 5f).OnOffScreenButtonSelected();
        Input.SetTouches(new Touch { position = new Vector2(300, 900), phase = TouchPhase.Began });
        Player.RunFrame(1f / 30f);
        Input.SetTouches(new Touch { position = new Vector2(303, 900), phase = TouchPhase.Ended });
        Player.RunFrame(1f / 30f);
        // Touches are cleared so later frames see no finger.
        Input.SetTouches();
        Assert.False(Label(Gear).IsOpen);

        Tap(Cruise);
        Run(1.5f);
        // Yawing the AR camera 180 degrees away closes the open cruise label within one frame.
        GameObject.Find("ARCamera").transform.eulerAngles = new Vector3(0f, 180f, 0f);
        Player.RunFrame(1f / 30f);
        Assert.False(Label(Cruise).IsOpen);
    }

    [Fact]
    public void TheTorchButtonTogglesTheTorch()
    {
        Load();
        TorchLightService torch = Find<TorchLightService>("TorchButton");
        torch.OnTorchLightButtonSelected();
        Assert.True(CameraDevice.Instance.IsTorchOn);
        torch.OnTorchLightButtonSelected();
        Assert.False(CameraDevice.Instance.IsTorchOn);
        // Unlike the torch button, ForceTorchOn does not toggle: calling it twice leaves the torch
        // on.
        Find<ToggleDeviceLight>("TorchButton").ForceTorchOn();
        Find<ToggleDeviceLight>("TorchButton").ForceTorchOn();
        Assert.True(CameraDevice.Instance.IsTorchOn);
    }

    [Fact]
    public void TheFocusButtonTriggersAutoFocus()
    {
        Load();
        // Focus starts in normal mode, so the assertion shows the button switched it to triggered
        // autofocus.
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_NORMAL);
        Find<CameraAutoFocus>("FocusButton").OnButtonPressed();
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.Instance.CurrentFocusMode);
    }

    [Fact]
    public void TheImageSearchButtonLoadsTheSceneForTheCar()
    {
        Load();
        ImageSearchButtonViewManager search = Find<ImageSearchButtonViewManager>("ImageSearchButton");
        // The button is shown, left for 3.1 seconds, then hidden. A second later it rests at y
        // -1010, the same value seen after tracking in
        // FindingTheTargetOpensTheSceneAndLosingItClosesIt.
        search.ShowImageSearchButton();
        Run(3.1f);
        search.HideImageSearchButton();
        Run(1f);
        Assert.Equal(-1010f, search.transform.localPosition.y, 1);
        search.OnClick();
        // Cleared after OnClick but before the run, so the calls asserted below come from the
        // scene load. The scene name matches the LeftHandDrive handedness and
        // InControlTouchProAkaNGI infotainment the bridge returns.
        Native.Calls.Clear();
        Run(0.1f);
        Assert.Equal("LeftHandDriveWithProTouchDisplay", SceneManager.GetActiveScene().name);
        Assert.Contains("setViewLayerCount(2)", Native.Calls);
        Assert.Contains("setUnityAnalyticsScreenName(Image_Mode)", Native.Calls);
        // In this image-mode scene, opening the centre overlay raises the layer count to 3, one
        // above the scene's own 2.
        Find<HotspotLabelClickService>(Centre + " Label").OnClick();
        Assert.Contains("setViewLayerCount(3)", Native.Calls);
    }

    [Fact]
    public void TheTouchScreenTypeDeactivatesTheOtherDisplay()
    {
        Load();
        // With the default infotainment, the basic display's AR target is deactivated and its
        // hotspot button disabled, while the stowage hotspot still takes raycasts.
        Assert.Contains("The ARTarget ARTarget_TouchScreenDisplay_Basic_NLI has been deactivated!", Output);
        Assert.False(Find<Button>("Hotspot_Touch_Screen_Display_Basic").enabled);
        Assert.True(Find<Button>("Hotspot_Touch_Screen_Display_Pro").enabled);
        Assert.True(Find<Button>("Hotspot_Stowage").image.raycastTarget);
        // SettingsChanged is sent while the native side answers getInfotainment with
        // InControlTouch. This swaps which display is deactivated and also disables the stowage
        // hotspot and its raycast target.
        WithNative("{\"getInfotainment\": \"InControlTouch\"}", () => Message("SettingsChanged"));
        Assert.Contains("The ARTarget ARTarget_TouchScreenDisplay_Pro_NGI has been deactivated!", Output);
        Assert.True(Find<Button>("Hotspot_Touch_Screen_Display_Basic").enabled);
        Assert.False(Find<Button>("Hotspot_Touch_Screen_Display_Pro").enabled);
        Assert.False(Find<Button>("Hotspot_Stowage").enabled);
        Assert.False(Find<Button>("Hotspot_Stowage").image.raycastTarget);
    }

    [Fact]
    public void OutlineInstructionsSlideInAndOutAndRefitOnResize()
    {
        // At 0.9 seconds the instructions are not yet out; by 2.9 seconds they are, with the help
        // outline shown.
        Load(seconds: 0.9f);
        OutlineInstructionsViewer viewer = Find<OutlineInstructionsViewer>("OutlineInstructions");
        Assert.False(viewer.IsInstructionsOut);
        Run(2f);
        Assert.True(viewer.IsInstructionsOut);
        Assert.Equal(1f, Find<CanvasGroup>("HelpOutline").alpha);
        // The panel is its text's preferred height plus 60 and rests 20 below the 960 line. For a
        // preferred height of 40, the height is 100 and y is 960 - 50 - 20 = 890.
        float height = Find<Text>("InstructionsText").preferredHeight + 60f;
        Assert.Equal(960f - height / 2f - 20f, viewer.transform.localPosition.y, 1);
        RectTransform text = Find<RectTransform>("InstructionsText");
        // Shrinking the text and sending Resized shows the refit: its height is reset to the
        // text's preferred height.
        text.sizeDelta = new Vector2(0f, 5f);
        Message("Resized");
        Assert.Equal(Find<Text>("InstructionsText").preferredHeight, text.sizeDelta.y);
        // After 15 more seconds the panel has hidden itself, centred half its height above 960,
        // which is 1010 for the example height of 100.
        Run(15f);
        Assert.False(viewer.IsInstructionsOut);
        Assert.Equal(960f + height / 2f, viewer.transform.localPosition.y, 1);
        // Hiding 0.1 seconds into a show still ends at the hidden position.
        viewer.ShowOutlineInstructions();
        Run(0.1f);
        viewer.HideOutlineInstructions();
        Run(2f);
        Assert.Equal(960f + height / 2f, viewer.transform.localPosition.y, 1);
    }

    [Fact]
    public void TiltingUpToTheOverheadConsoleOpensItsOverlay()
    {
        Load();
        Native.Calls.Clear();
        // A pitch of 330 degrees tilts the camera up by 30. Within 0.1 seconds the overhead
        // console's overlay opens and reports layer count 2 with its own screen name.
        GameObject.Find("ARCamera").transform.rotation = Quaternion.Euler(330f, 0f, 0f);
        Run(0.1f);
        Assert.True(Find<ScreenshotAnimationService>("Hotspot_Cluster_Overhead_Console Screenshot").IsOpen);
        Assert.Equal(new[] { "setViewLayerCount(2)", "setUnityAnalyticsScreenName(Overhead_Console_Overlay)" }, Native.Calls);
    }
}
