// Stand-in for the Unity engine: the host's side. It holds the scene and runs its frames the way the
// engine would: Awake, Start, FixedUpdate, the physics step and contacts, Update, Invokes, coroutines
// and Destroys. Messages are found by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Audio;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        /// <summary>
        /// Every frame is a fixed 0.02 s of game time at time scale 1, whereas in Unity frame
        /// length follows real time.
        /// </summary>
        const float FrameTime = 0.02f;
        public static readonly List<string> Log = new List<string>();
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<double, Object>> destroys = new List<KeyValuePair<double, Object>>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static double clock;
        internal static int frameCount;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The mixer snapshot that TransitionTo was last called on.</summary>
        public static AudioMixerSnapshot Snapshot { get; internal set; }

        public static void Reset()
        {
            scene.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            loads.Clear();
            touching.Clear();
            Log.Clear();
            PlayerPrefs.values.Clear();
            Input.Reset();
            clock = 0;
            frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Snapshot = null;
        }

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            scene.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            Input.NextFrame();
            foreach (AsyncOperation load in loads.ToArray()) load.Advance();

            bool awoke = true;
            while (awoke)
            {
                awoke = false;
                foreach (MonoBehaviour mb in Behaviours(false).Where(b => !b.awoken))
                {
                    mb.awoken = awoke = true;
                    Call(mb, "Awake");
                }
            }
            foreach (MonoBehaviour mb in Behaviours(true).Where(b => !b.started))
            {
                mb.started = true;
                Call(mb, "Start");
            }
            if (Time.deltaTime > 0)
            {
                // FixedUpdate runs exactly once per frame, and only when the frame's delta is
                // above zero. Unity runs it zero or more times per frame at its own fixed step.
                foreach (MonoBehaviour mb in Behaviours(true).Where(b => b.started)) Call(mb, "FixedUpdate");
                foreach (Rigidbody body in Components<Rigidbody>()) body.Step(Time.deltaTime);
                Contacts();
            }
            foreach (MonoBehaviour mb in Behaviours(true).Where(b => b.started)) Call(mb, "Update");

            foreach (Invocation due in invokes.Where(i => i.due <= clock + 1e-6).ToArray())
            {
                invokes.Remove(due);
                if (!due.target.destroyed) Call(due.target, due.method);
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutines.Remove(coroutine);
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy) continue;
                if (coroutine.readyFrame <= frameCount && coroutine.readyTime <= clock + 1e-6) Step(coroutine);
                else coroutines.Add(coroutine);
            }
            foreach (var pending in destroys.Where(d => d.Key <= clock + 1e-6).ToArray())
            {
                destroys.Remove(pending);
                Remove(pending.Value);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
        {
            foreach (GameObject go in scene.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy && (!enabledOnly || mb.enabled)) yield return mb;
                }
            }
        }

        internal static List<T> Components<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in scene)
            {
                if (go.activeInHierarchy) found.AddRange(go.components.OfType<T>().Where(c => !c.destroyed));
            }
            return found;
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Call(mb, "OnDestroy");
                go.transform.SetParentLocal(null);
                scene.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Call(mb, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static void Step(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            if (!more) return;
            coroutine.readyFrame = frameCount + 1;
            coroutine.readyTime = coroutine.routine.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
            coroutines.Add(coroutine);
        }

        /// <summary>
        /// Only OnTriggerEnter and OnCollisionEnter are ever sent, on the first frame two bounds
        /// overlap. Unity also sends Stay and Exit messages, which this stub never does.
        /// </summary>
        static void Contacts()
        {
            List<Collider> colliders = Components<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody bodyA = a.GetComponentInParent<Rigidbody>(), bodyB = b.GetComponentInParent<Rigidbody>();
                    if (bodyA == bodyB) continue;
                    if (!a.Bounds().Overlaps(b.Bounds())) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision(b));
                        Send(b.gameObject, "OnCollisionEnter", new Collision(a));
                    }
                }
            }
            touching = now;
        }

        internal static void Send(GameObject go, string name, object value)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Call(mb, name, value);
        }

        internal static void Call(MonoBehaviour target, string name, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            Write("Exception: " + e.Message);
            Console.Error.WriteLine(e);
        }

        internal static void Write(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }
    }
}
