// Stand-in for the Unity engine (UnityEngine): not Unity, only the members that the project's scripts,
// its example and its tests call. A plain in-memory scene of GameObjects and components; the engine's
// frame loop is Engine.RunFrame, which the example calls in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

        /// <summary>Copies a GameObject with its components (not its children) to a new place.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(false);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Copies only this GameObject's own components, shallowly, and fails for any original
            // that is not a GameObject; Unity clones the whole hierarchy and accepts any Object.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        /// <summary>Destroys at the end of the frame t seconds from now.</summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.doomed.Add((Time.realtimeSinceStartup + t, obj)); }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield now; the frames go on with the rest.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine running = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(running);
            Engine.Step(running);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The stand-in has no time scale, so game time and real time are one clock.</summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public T AddComponent<T>() where T : Component, new() { return Attach(new T()); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Activating runs Awake (the first time) and OnEnable through the active hierarchy below;
        /// deactivating ends the coroutines of the scripts it hides, as in Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
                return;
            // No OnDisable is sent here, while Unity sends it to each enabled script that
            // deactivation hides.
            active = value;
            if (activeInHierarchy)
                Engine.Wake(this);
            else
                Engine.routines.RemoveAll(routine => !routine.owner.gameObject.activeInHierarchy);
        }

        /// <summary>The last-made active GameObject of that name, or null.</summary>
        public static GameObject Find(string name) { return Engine.scene.LastOrDefault(g => g.name == name && g.activeInHierarchy); }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
                Engine.Wake(component);
            return component;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// Position here is a plain stored value, so moving a parent leaves its children in place;
        /// in Unity, position is world space derived through the hierarchy.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Matches direct children by name only, while Unity's Transform.Find also follows paths
        /// with '/'.
        /// </summary>
        public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion { }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception.Message); }
    }

    /// <summary>Kept in memory for the process, as a device keeps them between sessions.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static string GetString(string key, string defaultValue) { return prefs.TryGetValue(key, out object value) ? (string)value : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object value) ? (int)value : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public enum TouchPhase { Began, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public class Sprite : Object { }

    public static class Resources
    {
        /// <summary>Finds path.png under Resources/ beside the program; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new T { name = Path.GetFileName(path) } : null;
        }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal bool playing;
        public float normalizedTime;
    }

    /// <summary>Plays a clip from its start, looping, so normalizedTime counts the loops.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState state) ? state : null; } }
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

        public void Play(string animation)
        {
            states[animation].playing = true;
            states[animation].normalizedTime = 0f;
        }

        void Update()
        {
            foreach (AnimationState state in states.Values.Where(s => s.playing))
            {
                state.normalizedTime += Time.deltaTime / state.clip.length;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log(gameObject.name + " plays at " + transform.position);
        }
    }

    /// <summary>The engine's part: the scene's objects, running coroutines and timed destroys.</summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(float at, Object obj)> doomed = new List<(float, Object)>();

        /// <summary>
        /// One frame of the given seconds: time moves on, the touches are this frame's input, then Start
        /// (once) and Update run on the enabled components of active objects, the coroutines that are due
        /// go on, and what is due to be destroyed goes.
        /// </summary>
        public static void RunFrame(float seconds, params Touch[] touches)
        {
            Time.deltaTime = seconds;
            Time.realtimeSinceStartup += seconds;
            Input.touches = touches;
            List<Routine> waiting = routines.ToList();
            foreach (Behaviour behaviour in scene.SelectMany(g => g.components).OfType<Behaviour>().ToList())
            {
                if (behaviour.destroyed || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
                    continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                Send(behaviour, "Update");
            }
            foreach (Routine routine in waiting.Where(r => r.resumeAt <= Time.realtimeSinceStartup))
            {
                Step(routine);
            }
            foreach ((float at, Object obj) entry in doomed.Where(d => d.at <= Time.realtimeSinceStartup).ToList())
            {
                doomed.Remove(entry);
                DestroyNow(entry.obj);
            }
            Input.touches = new Touch[0];
        }

        /// <summary>A coroutine ends when it is done or its object is gone or inactive, as in Unity.</summary>
        internal static void Step(Routine routine)
        {
            if (!routine.owner || !routine.owner.gameObject.activeInHierarchy || !routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            // Any yielded value other than WaitForSeconds, a nested IEnumerator included, resumes
            // the next frame in this stub, while Unity waits for a nested coroutine to finish.
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = Time.realtimeSinceStartup + (wait != null ? wait.seconds : 0f);
        }

        internal static void Wake(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToList())
            {
                Wake(component);
            }
            foreach (Transform child in Enumerable.Range(0, gameObject.transform.childCount).Select(gameObject.transform.GetChild).ToList())
            {
                if (child.gameObject.activeSelf)
                    Wake(child.gameObject);
            }
        }

        internal static void Wake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            // OnEnable goes to every component that is not destroyed, enabled or not; Unity sends
            // it only to enabled behaviours.
            if (component)
                Send(component, "OnEnable");
        }

        internal static void DestroyNow(Object obj)
        {
            // No OnDisable or OnDestroy is sent here, while Unity sends them to the scripts of a
            // destroyed object.
            if (obj is GameObject gameObject)
            {
                scene.Remove(gameObject);
                gameObject.transform.parent = null;
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
                while (gameObject.transform.childCount > 0)
                {
                    DestroyNow(gameObject.transform.GetChild(0).gameObject);
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        /// <summary>Calls the script's message method of that name, public or not, if it has one.</summary>
        static void Send(Component component, string method)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo message = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (message != null)
                {
                    message.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
