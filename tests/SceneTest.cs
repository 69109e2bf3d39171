// What every test shares: the native side answering from example/native.json, the example's scene
// builder, the registries cleared as the program does before a scene change, a fresh player (which
// drops that scene load), and the output read.
using System;
using System.IO;
using NativeApp;
using Solmedex.iGuide;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    protected static readonly JavaNativeBridge Native = JavaNativeBridge.FromJson(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "native.json")));
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Native.Register();
        IGuideI18N.Instance.GetTextDirection();
        Screen.SetResolution(1080, 1920, true);
        SystemInfo.supportsGyroscope = false;
        Application.isPlaying = true;
        Input.SetTouches();
        Input.mousePosition = Vector3.zero;
        Player.SceneBuilder = Scenes.Build;
        UnityApplicationPresenter.Instance.GoBackToMainScene(true);
        UnityApplicationPresenter.Instance.LayerCount = 0;
        Player.Reset();
        Native.Calls.Clear();
        Console.SetOut(output);
    }

    protected const string Gear = "Hotspot_Gear_Selector";
    protected const string Cruise = "Hotspot_Cruise_Control";
    protected const string Centre = "Hotspot_Cluster_Centre_Console";

    protected static HotspotLabelAnimationService Label(string hotspot)
    {
        return Find<HotspotLabelAnimationService>(hotspot + " Labeller");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Native.Register();
    }

    /// What the scene printed so far: the Unity log and the native calls.
    protected string Output
    {
        get { return output.ToString(); }
    }

    /// Loads the scene as the host does and runs the given seconds of frames at 30 a second.
    protected static void Load(string scene = Scenes.MainAR, float seconds = 1f)
    {
        SceneManager.LoadScene(scene);
        Player.RunFrame(0f);
        Run(seconds);
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 30f); i++)
            Player.RunFrame(1f / 30f);
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// Swaps the native side's answers for the length of the call.
    protected static void WithNative(string json, Action action)
    {
        JavaNativeBridge.FromJson(json).Register();
        try
        {
            action();
        }
        finally
        {
            Native.Register();
        }
    }

    protected static void Message(string message)
    {
        GameObject.Find("NativeBridge").SendMessage("ReceiveMessage", message);
    }
}
