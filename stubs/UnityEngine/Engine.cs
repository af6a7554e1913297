// Stand-in for the Unity player loop: the host calls Engine.Frame once a frame (no engine here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Animation> animations = new List<Animation>();
        static readonly List<BoxCollider> boxes = new List<BoxCollider>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Action> frameHooks = new List<Action>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(string name, AsyncOperation op)> pendingLoads = new List<(string, AsyncOperation)>();
        static HashSet<long> touching = new HashSet<long>();

        /// <summary>Folder of Resources.Load: &lt;path&gt;.txt files and Prefabs.txt.</summary>
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Exceptions thrown by scripts (messages, coroutines, invokes). Like Unity, they are logged
        /// and the frame goes on; a test can check this list, or set ThrowScriptErrors to have them thrown.</summary>
        public static readonly List<Exception> ScriptErrors = new List<Exception>();
        public static bool ThrowScriptErrors { get; set; }

        /// <summary>One player-loop step: Time (deltaTime = dt * timeScale), a pending LoadLevelAsync, Start for
        /// new scripts, Update, coroutines, invokes, animations, frame hooks (tweens), LateUpdate, end-of-frame
        /// destroys, then OnTriggerEnter for box colliders that began to overlap.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.NextFrame();
            // Unity carries out an asynchronous load over frames of its own choosing. Here a
            // queued LoadLevelAsync finishes in one go at the start of the next Frame, before any
            // Start or Update runs.
            foreach (var (name, op) in pendingLoads.ToArray())
            {
                pendingLoads.RemoveAt(0);
                LoadLevel(name);
                op.isDone = true;
            }

            MonoBehaviour[] scripts = behaviours.ToArray();
            foreach (MonoBehaviour mb in scripts)
                if (Ready(mb) && !mb.started) { mb.started = true; Scripts.Send(mb, "Start"); }
            foreach (MonoBehaviour mb in scripts)
                if (Ready(mb) && mb.started) Scripts.Send(mb, "Update");

            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.lastStepFrame != Time.frameCount) co.Step();
            coroutines.RemoveAll(c => c.done);

            RunInvokes();
            foreach (Animation a in animations.ToArray())
                if (!a.destroyed && a.enabled && a.gameObject.activeInHierarchy) a.Advance(Time.deltaTime);
            foreach (Action hook in frameHooks.ToArray())
            {
                try { hook(); } catch (Exception e) { ReportError(e); }
            }

            foreach (MonoBehaviour mb in scripts)
                if (Ready(mb) && mb.started) Scripts.Send(mb, "LateUpdate");

            RunDestroys();
            // Unity raises trigger messages in its physics step, which comes before Update. Here
            // overlaps are checked once, at the very end of the frame, after destroys.
            CheckTriggers();
            Compact();
        }

        static bool Ready(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabledState && mb.gameObject.activeInHierarchy;

        /// <summary>Destroys every object (DontDestroyOnLoad ones too, running their OnDisable/OnDestroy),
        /// clears coroutines, invokes and input, time back to 0, no level loaded. Scene builders and frame
        /// hooks stay registered.</summary>
        public static void Reset()
        {
            pendingLoads.Clear();
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            animations.Clear();
            boxes.Clear();
            foreach (Coroutine co in coroutines) co.done = true;
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            Time.Reset();
            Input.Reset();
            Application.Reset();
            Resources.Reset();
            ScriptErrors.Clear();
        }

        /// <summary>A scene for Application.LoadLevel / LoadLevelAsync: the builder makes its root objects.
        /// Scenes are numbered (loadedLevel) in the order they are registered.</summary>
        public static void RegisterScene(string name, Action build)
        {
            int i = scenes.FindIndex(s => s.name == name);
            if (i >= 0) scenes[i] = (name, build); else scenes.Add((name, build));
        }

        /// <summary>Runs once a frame, after Update and coroutines, before LateUpdate (HOTween).</summary>
        public static void AddFrameHook(Action hook) => frameHooks.Add(hook);

        /// <summary>Host: sends OnApplicationPause(paused) to the scripts of every active object.</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy) Scripts.Send(mb, "OnApplicationPause", paused, true);
        }

        internal static void ReportError(Exception e)
        {
            ScriptErrors.Add(e);
            Debug.LogException(e);
            if (ThrowScriptErrors) ExceptionDispatchInfo.Capture(e).Throw();
        }

        // ---- registry ----

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Animation a) animations.Add(a);
            else if (c is BoxCollider b) boxes.Add(b);
        }

        /// <summary>Scene objects in creation order (destroyed ones skipped).</summary>
        internal static IEnumerable<GameObject> LiveObjects()
        {
            for (int i = 0; i < objects.Count; i++)
                if (!objects[i].destroyed) yield return objects[i];
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            animations.RemoveAll(o => o.destroyed);
            boxes.RemoveAll(o => o.destroyed);
        }

        // ---- scenes ----

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static void LoadLevel(string name)
        {
            int index = SceneIndex(name);
            if (index < 0)
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded: no scene registered under that name (Engine.RegisterScene).");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
            var survivors = new List<GameObject>(LiveObjects());
            Application.SetLoaded(name, index);
            Time.levelLoadTime = Time.scaledTime;
            scenes[index].build();
            foreach (GameObject go in survivors)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && go.activeInHierarchy)
                        Scripts.Send(mb, "OnLevelWasLoaded", index, true);
        }

        internal static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            pendingLoads.Add((name, op));
            return op;
        }

        // ---- coroutines and invokes ----

        internal static void AddCoroutine(Coroutine co) => coroutines.Add(co);

        internal static void AddInvoke(MonoBehaviour target, string methodName, float time, float repeatRate)
            => invokes.Add(new PendingInvoke { target = target, methodName = methodName, at = Time.scaledTime + time, repeatRate = repeatRate });

        internal static void CancelInvoke(MonoBehaviour target, string methodName)
        {
            foreach (PendingInvoke p in invokes)
                if (p.target == target && (methodName == null || p.methodName == methodName)) p.cancelled = true;
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke p in invokes.ToArray())
            {
                if (p.cancelled || p.target.destroyed) { p.cancelled = true; continue; }
                if (p.at > Time.scaledTime + 1e-5) continue;
                if (p.repeatRate > 0f) p.at += Math.Max(p.repeatRate, 1e-4f); else p.cancelled = true;
                if (!Scripts.Send(p.target, p.methodName))
                    Debug.LogError("Trying to Invoke method: " + p.target.GetType().Name + "." + p.methodName + " couldn't be called.");
            }
            invokes.RemoveAll(p => p.cancelled);
        }

        // ---- destruction ----

        internal static void DestroyLater(Object obj, float t)
        {
            if (!Object.IsNull(obj)) destroys.Add((obj, Time.scaledTime + t));
        }

        static void RunDestroys()
        {
            var due = destroys.FindAll(d => d.at <= Time.scaledTime + 1e-5);
            destroys.RemoveAll(d => d.at <= Time.scaledTime + 1e-5);
            foreach (var (obj, _) in due) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    DestroyTree(go.transform);
                    go.transform.parentTransform?.children.Remove(go.transform);
                    go.transform.parentTransform = null;
                    break;
                case Transform t:
                    Debug.LogError("Destroying the Transform of '" + t.name + "' is not allowed; destroy its GameObject.");
                    break;
                case Component c:
                    if (c is MonoBehaviour mb) Scripts.Destroyed(mb, c.gameObject.activeInHierarchy);
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyTree(Transform t)
        {
            bool wasActive = t.owner.activeInHierarchy;
            foreach (Component c in t.owner.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Scripts.Destroyed(mb, wasActive);
            foreach (Transform child in t.children.ToArray()) DestroyTree(child);
            foreach (Component c in t.owner.components) c.destroyed = true;
            t.owner.destroyed = true;
        }

        // ---- triggers ----

        // Box colliders on active objects, world boxes ignoring rotation; a pair that overlaps now and did not
        // at the last check gets OnTriggerEnter on both sides.
        static void CheckTriggers()
        {
            var live = new List<(BoxCollider col, Vector3 min, Vector3 max)>();
            // Only box colliders are tracked here, and isTrigger, layers and the collision matrix
            // are not consulted. In Unity a trigger pair also needs a Rigidbody on at least one
            // side.
            foreach (BoxCollider b in boxes)
                if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Vector3 c = b.transform.TransformPoint(b.center);
                    Vector3 s = b.transform.lossyScale;
                    Vector3 half = new Vector3(Math.Abs(b.size.x * s.x), Math.Abs(b.size.y * s.y), Math.Abs(b.size.z * s.z)) / 2f;
                    live.Add((b, c - half, c + half));
                }
            live.Sort((a, b) => a.min.z.CompareTo(b.min.z));
            var now = new HashSet<long>();
            var began = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count && live[j].min.z < live[i].max.z; j++)
                {
                    var (a, amin, amax) = live[i];
                    var (b, bmin, bmax) = live[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (amin.x >= bmax.x || bmin.x >= amax.x || amin.y >= bmax.y || bmin.y >= amax.y) continue;
                    if (a.GetInstanceID() > b.GetInstanceID()) (a, b) = (b, a);
                    long key = ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();
                    now.Add(key);
                    if (!touching.Contains(key)) began.Add((a, b));
                }
            touching = now;
            began.Sort((p, q) => p.Item1.GetInstanceID() != q.Item1.GetInstanceID()
                ? p.Item1.GetInstanceID().CompareTo(q.Item1.GetInstanceID())
                : p.Item2.GetInstanceID().CompareTo(q.Item2.GetInstanceID()));
            foreach (var (a, b) in began)
            {
                // Only OnTriggerEnter is ever sent. Unity also sends OnTriggerStay while a pair
                // keeps overlapping and OnTriggerExit when it separates.
                SendTrigger(a, b);
                SendTrigger(b, a);
            }
        }

        static void SendTrigger(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed || !self.gameObject.activeInHierarchy) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken) Scripts.Send(mb, "OnTriggerEnter", other, true);
        }
    }
}
