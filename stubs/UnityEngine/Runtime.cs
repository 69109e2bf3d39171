// Stand-in for Unity's runtime services: Time (set by the frame loop), Input, Screen, SystemInfo
// and Application (values the host sets), Debug (to standard output), AndroidJavaClass (calls go
// to the native side the host registered for the Java class name) and SceneManager.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None,
        Space
    }

    public static class Input
    {
        static Touch[] currentTouches = new Touch[0];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static Touch[] touches
        {
            get { return currentTouches.ToArray(); }
        }

        public static int touchCount
        {
            get { return currentTouches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return currentTouches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        /// The host's touch screen: these touches stand until it sets others.
        public static void SetTouches(params Touch[] touches)
        {
            currentTouches = touches;
        }

        /// The host's keyboard: the key counts as pressed during the next frame only.
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height, refreshRate = 60 }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope { get; set; }
    }

    public static class Application
    {
        public static bool isPlaying { get; set; } = true;
    }

    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static Logger logger { get; } = new Logger();

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        static void Write(string prefix, object message)
        {
            if (logger.logEnabled) Console.WriteLine(prefix + message);
        }
    }

    public class AndroidJavaClass : IDisposable
    {
        static readonly Dictionary<string, Func<string, object[], object>> nativeClasses = new Dictionary<string, Func<string, object[], object>>();
        Func<string, object[], object> nativeClass;

        public AndroidJavaClass(string className)
        {
            if (!nativeClasses.TryGetValue(className, out nativeClass))
                throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        /// The host's native side: answers the static calls made on the named Java class; null unregisters it.
        public static void Register(string className, Func<string, object[], object> staticCalls)
        {
            if (staticCalls == null) nativeClasses.Remove(className);
            else nativeClasses[className] = staticCalls;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            nativeClass(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Convert.ChangeType(nativeClass(methodName, args), typeof(T));
        }

        /// Lets go of the Java class: later calls on this handle fail.
        public void Dispose()
        {
            nativeClass = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        internal static Scene activeScene;

        /// Loads at the end of the frame, as Unity does.
        public static void LoadScene(string sceneName)
        {
            Player.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }
    }
}
