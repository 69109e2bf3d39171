// The host: it stands for the native phone app and the Unity player that embeds the scene. It
// registers the app's Java side, builds the scenes in code, runs frames, and turns each line of
// standard input into what Vuforia, the user or the native app would do, then runs 2 s of frames.
//   dotnet run --project example -- [native.json] < commands
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NativeApp;
using Solmedex.iGuide;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

public static class Program
{
    const float FrameTime = 1f / 30f;

    public static void Main(string[] args)
    {
        string settings = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "native.json");
        JavaNativeBridge.FromJson(File.ReadAllText(settings)).Register();
        Screen.SetResolution(1080, 1920, true);
        Player.SceneBuilder = Scenes.Build;
        CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_DEFAULT);
        CameraDevice.Instance.Start();
        SceneManager.LoadScene(Scenes.MainAR);
        RunFrames(2f);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            Console.WriteLine("> " + line);
            RunFrames(Command(line));
            PrintState();
        }
    }

    /// One line of what a user would see: the scene, open labels and overlays, and the camera.
    static void PrintState()
    {
        CameraDevice camera = CameraDevice.Instance;
        Console.WriteLine("state: scene=" + SceneManager.GetActiveScene().name
            + " labels=[" + string.Join(",", Scenes.Hotspots.Where(h => HotspotLabelPresenter.Instance.IsHotspotOpen(h))) + "]"
            + " screenshot=" + (ScreenshotImagesSubController.Instance.AreAnyScreenshotsOpen() ? "open" : "closed")
            + " camera=" + (camera.IsStarted ? "started" : "stopped") + " torch=" + (camera.IsTorchOn ? "on" : "off") + " focus=" + camera.CurrentFocusMode);
    }

    /// Does what the line asks; returns the seconds of frames to run after it.
    static float Command(string line)
    {
        string[] words = line.Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "found":
            case "lost":
                foreach (Renderer decoy in new[] { GameObject.Find("TargetDecoy"), GameObject.Find("ClimateDecoy") }.Select(go => go.GetComponent<Renderer>()))
                    decoy.enabled = words[0] == "found";
                break;
            case "tap":
                Press(HotspotName(argument))?.GetComponent<HotspotClickService>().OnHotspotClicked();
                break;
            case "label":
                Press(HotspotName(argument) + " Label")?.GetComponent<HotspotLabelClickService>().OnClick();
                break;
            case "torch":
                Press("TorchButton")?.GetComponent<TorchLightService>().OnTorchLightButtonSelected();
                break;
            case "focus":
                Press("FocusButton")?.GetComponent<CameraAutoFocus>().OnButtonPressed();
                break;
            case "search":
                Press("ImageSearchButton")?.GetComponent<ImageSearchButtonViewManager>().OnClick();
                break;
            case "offscreen":
                GameObject offScreenButton = Press("OffScreenButton");
                if (offScreenButton == null)
                    break;
                offScreenButton.GetComponent<OffScreenClickHandler>().OnOffScreenButtonSelected();
                Input.SetTouches(new Touch { position = new Vector2(300, 900), phase = TouchPhase.Began });
                Player.RunFrame(FrameTime);
                Input.SetTouches(new Touch { position = new Vector2(300, 900), phase = TouchPhase.Ended });
                Player.RunFrame(FrameTime);
                Input.SetTouches();
                break;
            case "turn":
                float[] angles = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray();
                GameObject.Find("ARCamera").transform.eulerAngles = new Vector3(angles[0], angles[1], angles[2]);
                break;
            case "point":
                GameObject.Find("ARCamera").SendMessage("OnTriggerEnter", GameObject.Find(HotspotName(argument)).GetComponent<Collider>());
                break;
            case "wait":
                return float.Parse(argument, CultureInfo.InvariantCulture);
            default:
                GameObject.Find("NativeBridge").SendMessage("ReceiveMessage", line);
                break;
        }
        return 2f;
    }

    /// Unity's event system hands a tap only to an active, interactable button: returns its object,
    /// or null after saying that the button ignored the tap.
    static GameObject Press(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        if (button != null && button.IsActive() && button.interactable)
            return target;
        Console.WriteLine("ignored: " + name + "'s button is not active and interactable");
        return null;
    }

    static string HotspotName(string name)
    {
        return name.StartsWith("Hotspot_") ? name : "Hotspot_" + name;
    }

    static void RunFrames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            Player.RunFrame(FrameTime);
    }
}
