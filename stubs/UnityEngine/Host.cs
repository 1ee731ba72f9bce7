// Stand-in for the Unity engine (not Unity's code): the engine's loop, which Unity has no API for.
// The host (example/ and the tests) registers scene builders, loads scenes, runs frames, makes
// prefabs and presses keys here; the rest calls the scripts' messages as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), (MethodInfo method, bool takesArgument)> methods = new Dictionary<(Type, string), (MethodInfo, bool)>();
        internal static bool building;
        internal static int? sceneToLoad;
        static double gameTime;
        static int frame;

        /// <summary>Set by Application.Quit; the host ends its run.</summary>
        public static bool QuitRequested { get; internal set; }

        public static void Register(int sceneIndex, Action build) => scenes[sceneIndex] = build;

        /// <summary>Made in a scene builder: kept out of the scene, never updated or found, only cloned.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            gameObject.prefab = true;
            return gameObject;
        }

        public static void PressKey(KeyCode key) => Input.pressed.Add(key);

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>A new start: no scene, no registered builders, time running; saved preferences
        /// are read again, and deleted first when clearSaved.</summary>
        public static void Reset(bool clearSaved = true)
        {
            Unload();
            scenes.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            Input.axes.Clear();
            Time.timeScale = 1;
            Time.deltaTime = Time.realtimeSinceStartup = 0;
            gameTime = 0;
            SetScreen(1920, 1080);
            QuitRequested = false;
            if (clearSaved)
            {
                File.Delete(PlayerPrefs.FileName);
            }
            PlayerPrefs.Forget();
        }

        static void Unload()
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                CallOnDestroy(gameObject);
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            sceneToLoad = null;
        }

        /// <summary>Destroys the current scene, builds the new one, then wakes every active object in it.</summary>
        public static void LoadScene(int sceneIndex)
        {
            Unload();
            Application.loadedLevel = sceneIndex;
            building = true;
            try
            {
                scenes[sceneIndex]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject gameObject in objects.ToList())
            {
                Wake(gameObject);
            }
        }

        /// <summary>Runs until the seconds of real time pass or the game quits.</summary>
        public static void Run(float seconds, float frameLength = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / frameLength); i > 0 && !QuitRequested; i--)
            {
                Frame(frameLength);
            }
        }

        /// <summary>One frame of the given real length, in Unity's order.</summary>
        public static void Frame(float length)
        {
            frame++;
            Time.realtimeSinceStartup += length;
            (Input.down, Input.pressed) = (Input.pressed, Input.down);
            Input.pressed.Clear();

            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }

            float delta = length * Time.timeScale;
            Time.deltaTime = delta;
            if (Time.timeScale != 0)
            {
                foreach (MonoBehaviour script in Scripts())
                {
                    // FixedUpdate runs once per unpaused frame, whatever the frame's length,
                    // unlike Unity, which runs it on a fixed timestep zero or more times a frame.
                    Call(script, "FixedUpdate");
                }
                foreach (Rigidbody body in Live<Rigidbody>())
                {
                    // Bodies move by velocity alone, with no gravity or drag, unlike Unity, where
                    // a Rigidbody falls under gravity by default.
                    body.transform.position += body.velocity * delta;
                }
                Contacts();
            }

            foreach (MonoBehaviour script in Scripts().Where(s => s.started))
            {
                // Only Update is called here, with no LateUpdate after it, unlike Unity, which
                // calls LateUpdate after all Updates.
                Call(script, "Update");
            }

            gameTime += delta;
            Invocation due;
            while ((due = invokes.Where(i => i.due <= gameTime).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                if (due.repeat > 0)
                {
                    due.due += due.repeat;
                }
                else
                {
                    invokes.Remove(due);
                }
                Call(due.target, due.method);
            }

            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.lastFrame < frame && (coroutine.waitingFor == null || coroutine.waitingFor.done))
                {
                    Step(coroutine);
                }
            }

            foreach ((Object obj, double at) in destroys.Where(d => d.due <= gameTime).ToList())
            {
                destroys.Remove((obj, at));
                DestroyNow(obj);
            }

            if (sceneToLoad is int scene)
            {
                LoadScene(scene);
            }
        }

        static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(o => o.InScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static IEnumerable<MonoBehaviour> Scripts() => Live<MonoBehaviour>().Where(s => s.enabled && s.awoken);

        internal static IEnumerable<Collider> Colliders() => Live<Collider>();

        /// <summary>Calls Awake on the object's components and its active children's, once each.</summary>
        internal static void Wake(GameObject gameObject)
        {
            if (building || !gameObject.InScene || !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in gameObject.components.ToList())
            {
                Wake(component);
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Wake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                if (component is MonoBehaviour script)
                {
                    Call(script, "Awake");
                }
            }
        }

        /// <summary>Calls a script's own method by name, private ones too; a method it lacks is skipped.</summary>
        internal static void Call(MonoBehaviour script, string methodName, object argument = null)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, methodName), out var found))
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                found = (method, method != null && method.GetParameters().Length > 0);
                methods[(type, methodName)] = found;
            }
            try
            {
                found.method?.Invoke(script, found.takesArgument ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a script stops the frame and reaches the host, unlike Unity,
                // which logs it and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) =>
            invokes.Add(new Invocation { target = target, method = method, due = gameTime + time, repeat = repeat });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        /// <summary>Runs a coroutine to its next yield; one that ends resumes those waiting for it.</summary>
        static void Step(Coroutine coroutine)
        {
            coroutine.lastFrame = frame;
            coroutine.waitingFor = null;
            if (coroutine.routine.MoveNext())
            {
                coroutine.waitingFor = coroutine.routine.Current as Coroutine;
                return;
            }
            coroutine.done = true;
            coroutines.Remove(coroutine);
            foreach (Coroutine waiting in coroutines.Where(c => c.waitingFor == coroutine).ToList())
            {
                Step(waiting);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                destroys.Add((obj, gameTime + t));
            }
        }

        /// <summary>A destroyed object takes its children, its scripts' invokes and coroutines with it.</summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                // A destroyed component hears no OnDestroy here, unlike Unity, which calls
                // OnDestroy on a MonoBehaviour being destroyed.
                return;
            }
            GameObject gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            CallOnDestroy(gameObject);
            gameObject.transform.parent?.children.Remove(gameObject.transform);
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            objects.Remove(gameObject);
            invokes.RemoveAll(i => i.target.gameObject == gameObject);
            coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            foreach (var pair in touching.Keys.Where(p => p.Item1.gameObject == gameObject || p.Item2.gameObject == gameObject).ToList())
            {
                touching.Remove(pair);
            }
        }

        /// <summary>Scripts that woke hear OnDestroy when their object goes.</summary>
        static void CallOnDestroy(GameObject gameObject)
        {
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().Where(s => s.awoken))
            {
                Call(script, "OnDestroy");
            }
        }

        /// <summary>Colliders of different objects touch while their centres are within the sum of their radii.
        /// A pair keeps its order from frame to frame, as the objects and their components keep theirs.</summary>
        static void Contacts()
        {
            List<Collider> colliders = Colliders().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two colliders on different objects can touch, judged only by centre
                    // distance and radii, unlike Unity, which uses the colliders' real shapes and
                    // sends contact messages only when one of them has a Rigidbody.
                    if (a.gameObject != b.gameObject
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now.Where(p => !touching.ContainsKey(p)))
            {
                bool trigger = a.isTrigger || b.isTrigger;
                touching[(a, b)] = trigger;
                if (trigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision(b.gameObject));
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision(a.gameObject));
                }
            }
            // Only trigger pairs hear an exit here, and nothing is sent while a pair stays in
            // touch, unlike Unity, which also sends OnCollisionExit and the Stay messages.
            foreach (var pair in touching.Keys.Where(p => !now.Contains(p)).ToList())
            {
                if (touching[pair])
                {
                    pair.Item1.gameObject.SendMessage("OnTriggerExit", pair.Item2);
                    pair.Item2.gameObject.SendMessage("OnTriggerExit", pair.Item1);
                }
                touching.Remove(pair);
            }
        }
    }
}
