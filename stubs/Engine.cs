// Stand-in for the Unity engine: the script lifecycle and the frame loop. Awake and OnEnable come
// on activation, Start on the next frame before the first Update, Invoke runs on scaled time
// (even while the object is inactive), coroutines wait on frames or real time, and Destroy takes
// effect at the end of the frame. Run, PressBack and Clear are for the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Engine.time + time });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(c => ReferenceEquals(c.owner, this) && c.method == methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Resume(r);
        }

        public void StopAllCoroutines() { Engine.routines.RemoveAll(r => ReferenceEquals(r.owner, this)); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSecondsRealtime
    {
        public readonly float waitTime;

        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }

    public static class Engine
    {
        internal class Call { public MonoBehaviour owner; public string method; public double due; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double time, realtime;
        static int frame;
        static bool backPressed;
        internal static bool backDown;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        /// <summary>The last scene asked for with Application.LoadLevel.</summary>
        public static string LoadedLevel;

        /// <summary>Runs the game for the given seconds in frames of 1/60 s (one frame at least).</summary>
        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds * 60)); i > 0; i--) Frame(1 / 60f);
        }

        /// <summary>The device back key, seen by Input during the next frame.</summary>
        public static void PressBack() { backPressed = true; }

        /// <summary>Destroys every object at once and starts time afresh.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            doomed.Clear();
            time = realtime = frame = 0;
            Time.timeScale = 1;
            backPressed = backDown = QuitRequested = false;
            LoadedLevel = null;
            Advertisement.ready = true;
            Advertisement.result = ShowResult.Finished;
        }

        static void Frame(float dt)
        {
            DestroyDoomed();
            frame++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            realtime += dt;
            backDown = backPressed;
            backPressed = false;
            MonoBehaviour[] live = behaviours.ToArray();
            foreach (MonoBehaviour b in live)
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in live)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
            foreach (Call c in invokes.Where(c => c.due <= time + 1e-6).OrderBy(c => c.due).ToList())
                if (invokes.Remove(c)) Send(c.owner, c.method);
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && realtime + 1e-6 >= r.wakeAt) Resume(r);
            DestroyDoomed();
            backDown = false;
        }

        internal static void Resume(Routine r)
        {
            if (!r.body.MoveNext() || !routines.Contains(r))
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.wakeAt = r.body.Current is WaitForSecondsRealtime wait ? realtime + wait.waitTime : 0;
        }

        static void DestroyDoomed()
        {
            foreach (Object o in doomed.ToArray())
            {
                doomed.Remove(o);
                if (o is GameObject go)
                {
                    if (go.activeInHierarchy) Activated(go, false);
                    Kill(go);
                    go.transform.SetParent(null);
                }
                else if (o is Component c)
                {
                    if (c is MonoBehaviour b && b.gameObject.activeInHierarchy) Switch(b, false);
                    c.gameObject.components.Remove(c);
                    Kill(c);
                }
            }
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) Kill(c);
            foreach (Transform child in go.transform.children) Kill(child.gameObject);
        }

        static void Kill(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b)
            {
                behaviours.Remove(b);
                invokes.RemoveAll(call => ReferenceEquals(call.owner, b));
                b.StopAllCoroutines();
            }
        }

        /// <summary>The object's place in the active hierarchy changed: its scripts and its active children hear of it.</summary>
        internal static void Activated(GameObject go, bool active)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Switch(b, active);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activated(child.gameObject, active);
        }

        internal static void Switch(MonoBehaviour b, bool active)
        {
            if (active && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled) Send(b, active ? "OnEnable" : "OnDisable");
            if (!active) b.StopAllCoroutines();
        }

        /// <summary>
        /// Calls the named method of the script's own class or, failing that, of its bases. As in
        /// Unity, an exception is reported and the game goes on.
        /// </summary>
        internal static void Send(Component target, string method, params object[] args)
        {
            (Type, string, int) key = (target.GetType(), method, args.Length);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                messages[key] = m;
            }
            try
            {
                m?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
