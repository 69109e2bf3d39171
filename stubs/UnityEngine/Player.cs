// Stand-in for the Unity player's frame loop, the host-facing part of the engine: the host calls
// RunFrame once a frame. It calls the scripts' messages (Awake, OnEnable, Start, Update, LateUpdate,
// OnPostRender, OnDestroy, ...) by name whatever their access, in Unity's order, steps coroutines,
// destroys what was destroyed and loads a queued scene through the host's scene builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;

        /// Builds the named scene's objects; the host registers it (scenes are not files here).
        public static Action<string> SceneBuilder;

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;

            List<MonoBehaviour> behaviours = Live();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.isActiveAndEnabled) Send(b, "Update");

            foreach (Coroutine c in Coroutines.ToList())
                if (!c.done && c.steppedFrame != Time.frameCount && Ready(c)) Step(c);

            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.isActiveAndEnabled && b.GetComponent<Camera>() is Camera cam && cam.enabled) Send(b, "OnPostRender");

            foreach (Coroutine c in Coroutines.ToList())
            {
                if (c.done || !(c.waitingFor is WaitForEndOfFrame) || c.endOfFrameStepped == Time.frameCount) continue;
                c.endOfFrameStepped = Time.frameCount;
                Step(c);
            }

            Coroutines.RemoveAll(c => c.done);
            ProcessDestroys();
            if (pendingScene != null) LoadPendingScene();
            Input.EndFrame();
        }

        /// Ends every object, kept ones too, and every coroutine: a fresh player.
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToList())
                if (go.transform.parent == null) DestroyNow(go);
            Coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            Time.time = 0;
            Time.frameCount = 0;
            GL.drawnLines.Clear();
        }

        static List<MonoBehaviour> Live()
        {
            return Objects.ToList().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
        }

        static bool Ready(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy) return false;
            switch (c.waitingFor)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case Coroutine other: return other.done;
                // A yielded value of any other kind, such as a number, is never ready, so the
                // routine does not resume here; Unity resumes it on the next frame.
                // WaitForEndOfFrame is stepped by its own pass in RunFrame.
                default: return false;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.steppedFrame = Time.frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                more = false;
            }
            if (c.done) return;
            if (!more)
            {
                Finish(c);
                return;
            }
            object current = c.routine.Current;
            if (current is IEnumerator nested) current = StartCoroutine(c.owner, nested);
            c.waitingFor = current;
            if (current is WaitForSeconds wait) c.resumeAt = Time.time + wait.seconds;
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            Coroutines.Remove(c);
            foreach (Coroutine waiting in Coroutines.ToList())
                if (!waiting.done && waiting.waitingFor == c && waiting.owner) Step(waiting);
        }

        internal static void Awaken(Component c)
        {
            if (c is Behaviour b && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        /// Calls the named message on the behaviour, whatever its access; returns what it returned.
        internal static object Send(Behaviour target, string message, object arg = null)
        {
            MethodInfo method = FindMessage(target.GetType(), message, arg != null);
            if (method == null) return null;
            try
            {
                return method.Invoke(target, arg != null ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
                return null;
            }
        }

        static MethodInfo FindMessage(Type type, string message, bool withArgument)
        {
            if (messages.TryGetValue((type, message + withArgument), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == (withArgument ? 1 : 0));
            return messages[(type, message + withArgument)] = found;
        }

        internal static void QueueDestroy(Object obj)
        {
            destroyQueue.Add(obj);
        }

        static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c && c) DestroyComponent(c);
                else obj.destroyed = true;
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.Cast<Transform>().ToList())
                DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToList())
                DestroyComponent(c);
            go.destroyed = true;
            go.transform.SetParent(null);
            Objects.Remove(go);
        }

        /// <summary>
        /// Sends OnDestroy without first sending OnDisable, unlike Unity, which calls OnDisable on
        /// an active, enabled behaviour before OnDestroy.
        /// </summary>
        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject.components.Remove(c);
            Coroutines.RemoveAll(co => co.owner == c);
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in Objects.ToList())
                if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            SceneManager.activeScene = new Scene(name);
            if (SceneBuilder != null) SceneBuilder(name);
        }
    }
}
