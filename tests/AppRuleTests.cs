/*
 * xUnit tests for the single rules that the scene flows rest on, built on SceneTest helpers. Some
 * tests drive the native bridge through JSON answers handed to WithNative, or through a Java class
 * that is not registered. Others load the scene, reach objects by name with Find and Label, send
 * messages such as GoBack, and advance time with Run or Player.RunFrame. Assertions read component
 * state, the captured Output text and the calls recorded in Native.Calls. A test that changes
 * static state, such as the logger or the bridge's handlers, puts it back in a finally block so
 * that later tests start from the same state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using NativeApp;
using Solmedex.iGuide;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// The rules and branches that the scene's flows in AppTests rest on.
public class AppRuleTests : SceneTest
{
    [Fact]
    public void WithoutANativeSideTheBridgeFallsToItsDefaults()
    {
        // Registering null removes the Java class, so every AndroidJavaClass the bridge creates
        // throws ClassNotFoundException. The test expects each getter to fall back to a fixed
        // default, and the setter to log the exception instead of throwing it.
        AndroidJavaClass.Register(JavaNativeBridge.ClassName, null);
        INativeBridge bridge = NativeBridge.Instance;
        Assert.Equal(CarModel.S, bridge.GetCarModel());
        Assert.Equal(Interior.EbonyEbony, bridge.GetCarInterior());
        Assert.Equal(Infotainment.InControlTouchProAkaNGI, bridge.GetInfotainment());
        Assert.Equal(CarHandedness.LeftHandDrive, bridge.GetCarHandedness());
        Assert.Equal(TextDirection.LEFT_TO_RIGHT, bridge.GetI18NTextDirection());
        Assert.Empty(bridge.GetI18NStringMap());
        Assert.True(bridge.IsLoggingEnabled());
        Assert.Equal(66, bridge.GetNativeInt());
        bridge.SetViewLayerCount(2);
        Assert.Contains("Exception accessing android : java.lang.ClassNotFoundException", Output);
    }

    [Fact]
    public void AnUnknownInteriorIsLoggedAndGivesEbony()
    {
        // An interior name the bridge cannot parse is expected to log an error and fall back to
        // the same default as having no native side.
        WithNative("{\"getInterior\": \"Walnut\"}", () => Assert.Equal(Interior.EbonyEbony, NativeBridge.Instance.GetCarInterior()));
        Assert.Contains("Error: Failed to parse car interior value of 'Walnut'", Output);
    }

    [Fact]
    public void LoggingSwitchedOffByNativeSilencesTheLog()
    {
        object presenter = null;
        // The true argument lets Activator call a non-public constructor, so a second presenter is
        // built while the native side reports logging as off.
        WithNative("{\"isLoggingEnabled\": false}", () => presenter = Activator.CreateInstance(typeof(UnityApplicationPresenter), true));
        try
        {
            Debug.Log("hidden");
            Assert.DoesNotContain("hidden", Output);
        }
        finally
        {
            // The logger, the reinitialisation handler and the back-button handler are shared
            // beyond this test. Switching logging back on, detaching this instance's OnReinit and
            // pointing the back button at the singleton's private OnBackButtonPressed leaves them
            // as later tests expect.
            Debug.logger.logEnabled = true;
            NativeBridge.Instance.RemoveReinitializationHandler(((UnityApplicationPresenter)presenter).OnReinit);
            MethodInfo back = typeof(UnityApplicationPresenter).GetMethod("OnBackButtonPressed", BindingFlags.Instance | BindingFlags.NonPublic);
            NativeBridge.Instance.SetBackButtonPressedHandler((BackButtonPressed)back.CreateDelegate(typeof(BackButtonPressed), UnityApplicationPresenter.Instance));
        }
    }

    [Fact]
    public void AMissingKeyGivesAnEmptyString()
    {
        // The bridge's string map is empty here, so a lookup of any key is expected to give ""
        // rather than null or an exception.
        Assert.Equal("", IGuideI18N.Instance.GetString(ResourceKey.app_name));
    }

    [Fact]
    public void ALongLabelWithTwoSpacesSplitsAtTheSecondSpace()
    {
        // The long centre label is expected on two lines with vertical overflow allowed, while the
        // short gear label stays on one line and is truncated.
        Load();
        Text centre = Find<Text>(Centre + " Text");
        Assert.Equal("Centre Console" + Environment.NewLine + "Controls and Storage", centre.text);
        Assert.Equal(VerticalWrapMode.Overflow, centre.verticalOverflow);
        Text gear = Find<Text>(Gear + " Text");
        Assert.Equal("Gear Selector", gear.text);
        Assert.Equal(VerticalWrapMode.Truncate, gear.verticalOverflow);
    }

    [Fact]
    public void RightToLeftTextMirrorsTheLayout()
    {
        // Starting from the usual native.json and swapping only the text direction keeps every
        // other native answer the same.
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "native.json")).Replace("LEFT_TO_RIGHT", "RIGHT_TO_LEFT");
        WithNative(json, () =>
        {
            Load();
            Text hint = Find<Text>("HintText");
            Assert.Equal(TextAnchor.MiddleRight, hint.alignment);
            Assert.Equal(new Vector2(1f, 0.5f), hint.rectTransform.anchorMin);
            Assert.Equal(new Vector2(-100f, -8f), hint.rectTransform.anchoredPosition);
            // The final argument compares to three decimal places. A 180 degree turn about y
            // mirrors the arrow so that it points the other way.
            Assert.Equal(180f, Find<Image>("HintArrow").rectTransform.eulerAngles.y, 3);
            Text label = Find<Text>(Gear + " Text");
            Assert.Equal(TextAnchor.MiddleRight, label.alignment);
            Assert.Equal(-26f, label.rectTransform.localPosition.x);
        });
    }

    /// <summary>
    /// Each row pairs one handedness and one infotainment answer with the name of the image search
    /// scene expected for them.
    /// </summary>
    [Theory]
    [InlineData("LeftHandDrive", "InControlTouch", "LeftHandDriveWithBasicTouchDisplay")]
    [InlineData("LeftHandDrive", "InControlTouchPro", "LeftHandDriveWithProTouchDisplay")]
    [InlineData("RightHandDrive", "InControlTouch", "RightHandDriveWithBasicTouchDisplay")]
    [InlineData("RightHandDrive", "InControlTouchPro", "RightHandDriveWithProTouchDisplay")]
    public void TheImageSearchSceneFollowsHandednessAndInfotainment(string handedness, string infotainment, string scene)
    {
        SceneLoadingManager manager = new GameObject("Managers").AddComponent<SceneLoadingManager>();
        string json = "{\"getCarHandedness\": \"" + handedness + "\", \"getInfotainment\": \"" + infotainment + "\"}";
        WithNative(json, () => Assert.Equal(scene, manager.DecideWhichSceneToLoad()));
    }

    [Fact]
    public void PresentersOpenOneCloseTheOtherAndToggleTheSame()
    {
        Load();
        HotspotLabelPresenter labels = HotspotLabelPresenter.Instance;
        HotspotButtonPresenter buttons = HotspotButtonPresenter.Instance;
        // Selecting a second hotspot is expected to close the first one; selecting the open one
        // again closes it. Stowage has no screen-space label, which is logged as an error.
        labels.OnHotspotLabelSelected(Hotspot.Hotspot_Gear_Selector);
        buttons.OnHotspotSelected(Hotspot.Hotspot_Gear_Selector);
        labels.OnHotspotLabelSelected(Hotspot.Hotspot_Cruise_Control);
        buttons.OnHotspotSelected(Hotspot.Hotspot_Cruise_Control);
        Assert.False(labels.IsHotspotOpen(Hotspot.Hotspot_Gear_Selector));
        Assert.False(buttons.IsHotspotButtonOpen(Hotspot.Hotspot_Gear_Selector));
        Assert.True(labels.IsHotspotOpen(Hotspot.Hotspot_Cruise_Control));
        Assert.True(buttons.IsHotspotButtonOpen(Hotspot.Hotspot_Cruise_Control));
        labels.OnHotspotLabelSelected(Hotspot.Hotspot_Cruise_Control);
        buttons.OnHotspotSelected(Hotspot.Hotspot_Cruise_Control);
        Assert.False(labels.IsHotspotOpen(Hotspot.Hotspot_Cruise_Control));
        Assert.False(buttons.IsHotspotButtonOpen(Hotspot.Hotspot_Cruise_Control));
        labels.OnHotspotLabelSelected(Hotspot.Hotspot_Stowage);
        Assert.Contains("Error: No matching screenspace label for worldspace hotspot", Output);
    }

    [Fact]
    public void TheCameraPointerOpensAnActiveHotspotOnly()
    {
        Load();
        GameObject pointer = GameObject.Find("ARCamera");
        pointer.AddComponent<HotspotButtonTriggerModel>();
        // Disabling the cruise button is expected to make the pointer's trigger ignore that
        // hotspot, while the still-enabled gear hotspot opens.
        Find<Button>(Cruise).enabled = false;
        pointer.SendMessage("OnTriggerEnter", Find<Collider>(Cruise));
        Assert.False(Label(Cruise).IsOpen);
        pointer.SendMessage("OnTriggerEnter", Find<Collider>(Gear));
        Assert.True(Label(Gear).IsOpen);
    }

    [Fact]
    public void TappingAnOpenClusterOpensItsOverlay()
    {
        Load();
        // The first click only opens the cluster, and the second click opens its screenshot. After
        // GoBack, isHotspot is set to true on the same service, and two clicks again end with the
        // screenshot open.
        Find<HotspotClickService>(Centre).OnHotspotClicked();
        Assert.False(Find<ScreenshotAnimationService>(Centre + " Screenshot").IsOpen);
        Find<HotspotClickService>(Centre).OnHotspotClicked();
        Assert.True(Find<ScreenshotAnimationService>(Centre + " Screenshot").IsOpen);
        Message("GoBack");
        Find<HotspotClickService>(Centre).Set("isHotspot", true).OnHotspotClicked();
        Find<HotspotClickService>(Centre).OnHotspotClicked();
        Assert.True(Find<ScreenshotAnimationService>(Centre + " Screenshot").IsOpen);
    }

    [Fact]
    public void AFlippedScreenSpaceLabelStaysOnItsOtherSide()
    {
        Load();
        // With the label flipped and following its hotspot in screen space, after 1.5 s the box is
        // expected to sit with its centre half its width to the left: a width of 200 gives an x of
        // -100.
        Label(Gear).Set("flipLabelHorizontal", true).Set("WorldSpaceHotspotFollowerInScreenspace", true);
        Find<HotspotClickService>(Gear).OnHotspotClicked();
        Run(1.5f);
        RectTransform box = Find<RectTransform>(Gear + " Label");
        Assert.Equal(-box.sizeDelta.x / 2f, box.localPosition.x);
    }

    [Fact]
    public void BackWithNoScreenshotReturnsToTheMainSceneWhereLostTargetsCloseTheStalks()
    {
        Load();
        Find<ImageSearchButtonViewManager>("ImageSearchButton").OnClick();
        Run(1f);
        // The recorded calls are cleared so that the first call seen is the one GoBack makes.
        Native.Calls.Clear();
        Message("GoBack");
        Assert.Equal("setViewLayerCount(1)", Native.Calls[0]);
        Run(1f);
        Assert.Equal(Scenes.MainAR, SceneManager.GetActiveScene().name);
        // Enabling the decoy's renderer for 2.5 s is expected to grow the stalk. Disabling it is
        // expected to collapse the stalk to zero width within a single frame of 1/30 s.
        Find<Renderer>("TargetDecoy").enabled = true;
        Run(2.5f);
        Assert.True(Find<RectTransform>(Gear + " Stalk").sizeDelta.x > 0f);
        Find<Renderer>("TargetDecoy").enabled = false;
        Player.RunFrame(1f / 30f);
        Assert.Equal(0f, Find<RectTransform>(Gear + " Stalk").sizeDelta.x);
        Find<HotspotLabelClickService>(Centre + " Label").OnClick();
        Assert.Contains("setViewLayerCount(2)", Native.Calls);
    }

    [Fact]
    public void SplinesDrawOnTheFirstFindWithinThreeSecondsAndAfterThreeSecondsAgain()
    {
        // No frames are run in this test, so the wait below is real time: a sleep of 4.1 s passes
        // the 3 s threshold. A true result right after locking is expected only once, which is why
        // the second check gives false.
        SplineAnimationTimer timer = SplineAnimationTimer.Instance;
        timer.SetWasTrackingToFalse();
        timer.OnTrackingLost();
        timer.OnTrackingLocked();
        Assert.True(timer.HasPassedElapsedTime(3));
        Assert.False(timer.HasPassedElapsedTime(3));
        Thread.Sleep(4100);
        timer.OnTrackingLocked();
        Assert.True(timer.HasPassedElapsedTime(3));
    }

    [Fact]
    public void OutlineInstructionsShowInTheFirstSceneOnly()
    {
        // After GoBack the scene count is expected to be 2, and the outline instructions stay
        // hidden with zero alpha.
        Load();
        Message("GoBack");
        Run(2f);
        Assert.Equal(2, SceneCounterMonitor.instance.GetCurrentSceneCount());
        Assert.False(Find<OutlineInstructionsViewer>("OutlineInstructions").IsInstructionsOut);
        Assert.Equal(0f, Find<CanvasGroup>("HelpOutline").alpha);
    }

    [Fact]
    public void TheOverheadConsoleStaysShutWhileAScreenshotIsOpen()
    {
        Load();
        Find<HotspotLabelClickService>(Centre + " Label").OnClick();
        // An x angle of 330 pitches the camera up by 30 degrees in Unity's convention, but the
        // overhead console must stay shut while the centre screenshot is open.
        GameObject.Find("ARCamera").transform.rotation = Quaternion.Euler(330f, 0f, 0f);
        Run(0.1f);
        Assert.False(Find<ScreenshotAnimationService>("Hotspot_Cluster_Overhead_Console Screenshot").IsOpen);
    }
}
