// Part of the Unity engine stand-in: the player loop that the host drives one frame at a time, Time, coroutines
// and their yield instructions, and scenes built by host-registered builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side of the engine (example program, tests).</summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> s_PendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeTimer> s_Invokes = new List<InvokeTimer>();
        internal static int s_Frame;

        internal class InvokeTimer
        {
            internal MonoBehaviour m_Owner;
            internal MethodInfo m_Method;
            internal float m_Due, m_Repeat;
        }

        public static void Frame(float deltaTime)
        {
            s_Frame++;
            Time.deltaTime = deltaTime;
            Time.s_Time += deltaTime;
            SceneManager.Step();
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.m_Started && mb.isActiveAndEnabled)
                {
                    mb.m_Started = true;
                    mb.Send("Start");
                }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.m_Started && mb.isActiveAndEnabled) mb.Send("Update");
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.Ready()) c.Step();
            foreach (InvokeTimer t in s_Invokes.ToArray())
            {
                if (t.m_Due > Time.time || !s_Invokes.Contains(t)) continue;
                if (t.m_Repeat < 0) s_Invokes.Remove(t);
                else t.m_Due += t.m_Repeat;
                t.m_Owner.Call(t.m_Method);
            }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.m_Started && mb.isActiveAndEnabled) mb.Send("LateUpdate");
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.WaitsForEndOfFrame) c.Step();
            foreach (var p in s_PendingDestroys.ToArray())
                if (p.Value <= Time.time)
                {
                    s_PendingDestroys.Remove(p);
                    Object.DestroyImmediate(p.Key);
                }
            s_Coroutines.RemoveAll(c => c.m_Done);
            Input.EndFrame();
        }

        /// <summary>Runs frames until done() or timeoutSeconds of real time; returns done().</summary>
        public static bool RunUntil(Func<bool> done, float timeoutSeconds = 10f)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed.TotalSeconds > timeoutSeconds) return done();
                Frame(1f / 60f);
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>Destroys every object and clears what the host set.</summary>
        public static void Reset()
        {
            Application.Reset();
            foreach (GameObject go in s_GameObjects.ToArray())
                if (!go.m_Destroyed && go.transform.parent == null) go.DestroyHierarchy();
            s_GameObjects.Clear();
            s_PendingDestroys.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Frame = 0;
            Time.s_Time = 0;
            Time.deltaTime = 0;
            SceneManager.Reset();
            Input.Reset();
            Screen.Reset();
            SystemInfo.Reset();
            PlayerPrefs.Reset();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in s_GameObjects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components)
                        if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }
    }

    public static class Time
    {
        internal static double s_Time;
        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get; internal set; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    // Nested IEnumerators run in place; null and other values wait a frame.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        object m_Wait;
        int m_Frame;
        float m_Until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal bool WaitsForEndOfFrame { get { return !m_Done && m_Wait is WaitForEndOfFrame; } }

        internal bool Ready()
        {
            if (m_Done || m_Wait is WaitForEndOfFrame) return false;
            if (m_Wait is WaitForSeconds) return EngineLoop.s_Frame > m_Frame && Time.time >= m_Until;
            // Any other yielded value resumes on the next frame after the yield, including a
            // Coroutine or an AsyncOperation. Unity instead waits for that coroutine to finish or
            // for the operation to be done.
            return EngineLoop.s_Frame > m_Frame;
        }

        internal void Step()
        {
            m_Wait = null;
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, m_Owner);
                    Stop();
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) Stop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Wait = y;
                m_Frame = EngineLoop.s_Frame;
                if (y is WaitForSeconds w) m_Until = Time.time + w.m_Seconds;
                return;
            }
        }

        internal void Stop()
        {
            m_Done = true;
            m_Stack.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Carries only a name. Unity's Scene also has a build index, a path, a load state and root
    /// objects.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Scenes are builders the host registers by name.
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        static readonly List<SceneLoad> s_Loads = new List<SceneLoad>();
        static string s_Active = "";

        sealed class SceneLoad : AsyncOperation
        {
            internal string m_Name;
        }

        public static void Register(string sceneName, Action build) { s_Builders[sceneName] = build; }

        /// <summary>
        /// Until a load completes, the name is an empty string. In Unity, the first scene is active
        /// from the start.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene { name = s_Active }; }

        public static void LoadScene(string sceneName) { Queue(sceneName, 0.9f); }

        /// <summary>Null for a scene not registered.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(sceneName, 0f); }

        static AsyncOperation Queue(string sceneName, float progress)
        {
            if (!s_Builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new SceneLoad { m_Name = sceneName, progress = progress };
            s_Loads.Add(op);
            return op;
        }

        internal static void Step()
        {
            if (s_Loads.Count == 0) return;
            SceneLoad op = s_Loads[0];
            // Progress is simulated, not measured. A LoadSceneAsync op goes 0, 0.3, 0.6, 0.9 over
            // three Steps and is built on the third if activation is allowed. LoadScene starts at
            // 0.9, so it builds on the next Step. Only the first queued load advances each frame.
            if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
            if (op.progress < 0.9f || !op.allowSceneActivation) return;
            s_Loads.RemoveAt(0);
            foreach (GameObject go in EngineLoop.s_GameObjects.ToArray())
                if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroyOnLoad) go.DestroyHierarchy();
            s_Active = op.m_Name;
            s_Builders[op.m_Name]();
            op.progress = 1f;
            op.isDone = true;
        }

        internal static void Reset()
        {
            s_Builders.Clear();
            s_Loads.Clear();
            s_Active = "";
        }
    }
}
