// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's
// scripts call, with enough behaviour to run them. It computes no physics and draws nothing:
// a host builds the objects in code, runs frames with PlayerLoop.Frame, and delivers trigger
// and collision messages with SendMessage. CharacterController treats the plane y = 0 as ground;
// Physics.Raycast sees each collider as a box (BoxCollider.size, else one unit) at its position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Here a destroyed object still compares unequal to null. Unity overloads == on Object so that
    /// a destroyed object equals null.
    /// </summary>
    public class Object { }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal bool destroyed;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            PlayerLoop.objects.Add(this);
            AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// Here Awake runs at once, even on an inactive object. Unity waits until the object is
        /// first active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            PlayerLoop.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
        internal IEnumerable<Component> Components { get { return components.ToArray(); } }

        public T GetComponentInChildren<T>() where T : Component
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Only an exact name matches here. Unity also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Here a tag that was never declared gives an empty array. Unity throws for a tag that is
        /// not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        /// <summary>Calls the named method on every script of this object, as Unity does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in Components)
                PlayerLoop.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Collider collider { get { return gameObject.collider; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Advance(new PlayerLoop.Routine { owner = this, body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            PlayerLoop.Advance(new PlayerLoop.Routine { owner = this, name = methodName, body = (IEnumerator)Method(methodName).Invoke(this, null) });
        }

        /// <summary>Stops this script's coroutines that were started by the method's name.</summary>
        public void StopCoroutine(string methodName)
        {
            PlayerLoop.routines.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Repeat(Method(methodName), time, repeatRate));
        }

        IEnumerator Repeat(MethodInfo method, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                method.Invoke(this, null);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        MethodInfo Method(string name)
        {
            return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
        }
    }

    /// <summary>
    /// The host's side of the engine: the objects of the scene and the frames that run them.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public double resumeAt; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static double time;

        /// <summary>Ends the scene: its objects and their coroutines are gone.</summary>
        public static void EndScene()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
        }

        /// <summary>
        /// Runs one frame that lasts the given seconds before Time.timeScale: Start, Update, then the
        /// frame's time passes and the coroutines whose wait is over go on, then LateUpdate.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            RunScripts(b => { if (!b.started) { b.started = true; Call(b, "Start"); } });
            RunScripts(b => Call(b, "Update"));
            time += Time.deltaTime;
            // Here routines on inactive objects still resume and stop only once the object is
            // destroyed. Unity stops a script's coroutines when its object is deactivated.
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.destroyed && time >= r.resumeAt - 1e-6)
                {
                    routines.Remove(r);
                    Advance(r);
                }
            RunScripts(b => Call(b, "LateUpdate"));
            Input.lastFrameKeys = new HashSet<KeyCode>(Input.heldKeys);
        }

        static void RunScripts(Action<MonoBehaviour> run)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (MonoBehaviour b in o.Components.OfType<MonoBehaviour>())
                    if (o.activeInHierarchy && b.enabled)
                        run(b);
        }

        internal static void Advance(Routine r)
        {
            if (!r.body.MoveNext()) return;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.resumeAt = time + (wait == null ? 0 : wait.seconds);
            routines.Add(r);
        }

        internal static void Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        N.Quaternion localRotation = N.Quaternion.Identity;
        public Vector3 localPosition;

        N.Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : N.Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.TransformDirection(localPosition); }
            set { localPosition = parent == null ? value : Turn(value - parent.position, N.Quaternion.Inverse(parent.rotation)); }
        }

        /// <summary>Setting the parent keeps the world position and facing, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                N.Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 TransformDirection(Vector3 direction) { return Turn(direction, rotation); }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            const float rad = (float)Math.PI / 180f;
            localRotation = localRotation * N.Quaternion.CreateFromYawPitchRoll(yAngle * rad, xAngle * rad, zAngle * rad);
        }

        public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = (float)Math.Atan2(d.x, d.z);
            float pitch = -(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            rotation = N.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0f);
        }

        static Vector3 Turn(Vector3 v, N.Quaternion q)
        {
            N.Vector3 t = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q);
            return new Vector3(t.X, t.Y, t.Z);
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class CharacterController : Collider
    {
        /// <summary>Whether the last move ended on the ground.</summary>
        public bool isGrounded { get; private set; }

        /// <summary>
        /// No gravity is added here, so an object above y = 0 keeps its height. Unity's SimpleMove
        /// applies gravity.
        /// </summary>
        public void SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime); }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0f && transform.position.y >= 0f;
            if (isGrounded) p.y = 0f;
            transform.position = p;
        }
    }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest active, enabled collider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 dir = direction.normalized;
            foreach (GameObject o in PlayerLoop.objects)
                foreach (Collider c in o.GetComponents<Collider>())
                {
                    if (!c.enabled || !o.activeInHierarchy) continue;
                    BoxCollider box = c as BoxCollider;
                    Vector3 half = (box == null ? new Vector3(1f, 1f, 1f) : box.size) * 0.5f;
                    Vector3 min = o.transform.position - half, max = o.transform.position + half;
                    float near = 0f, far = maxDistance;
                    if (!Slab(origin.x, dir.x, min.x, max.x, ref near, ref far)
                        || !Slab(origin.y, dir.y, min.y, max.y, ref near, ref far)
                        || !Slab(origin.z, dir.z, min.z, max.z, ref near, ref far)
                        || near == 0f || near >= hitInfo.distance)
                        continue;
                    hitInfo = new RaycastHit { collider = c, distance = near };
                }
            return hitInfo.collider != null;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (d == 0f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Camera : Behaviour { }
    public class Light : Behaviour { }
    public class AudioSource : Behaviour { }
    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetBool(string name, bool value) { values[name] = value; }
        public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0f; }
        public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && (bool)v; }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        /// <summary>
        /// Here an unknown name makes and keeps a new state. Unity returns null for a clip the
        /// component does not have.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public void CrossFade(string animation) { playing = animation; }
        /// <summary>
        /// Here a name counts as playing until the next CrossFade. Unity reports false once a
        /// non-looping clip has ended.
        /// </summary>
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here. Unity adds the required component when the script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Keys the host holds down.</summary>
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        /// <summary>The device's tilt, set by the host.</summary>
        public static Vector3 acceleration;
        /// <summary>Keys held when the last frame ended.</summary>
        internal static HashSet<KeyCode> lastFrameKeys = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return heldKeys.Contains(key) && !lastFrameKeys.Contains(key); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live only in memory for this run. Unity keeps them between runs.
        /// </summary>
        public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        /// <summary>What the scripts asked for, in order, e.g. "LoadLevel UIMainMenu", "OpenURL ...", "Quit".</summary>
        public static readonly List<string> calls = new List<string>();
        /// <summary>The index of the level the host is running.</summary>
        public static int loadedLevel { get; set; }

        /// <summary>
        /// A load by name here leaves loadedLevel unchanged. Unity sets loadedLevel to the index of
        /// the scene it loaded.
        /// </summary>
        public static void LoadLevel(string name) { Load(name); }
        public static void LoadLevel(int index) { loadedLevel = index; Load(index.ToString()); }
        public static void OpenURL(string url) { calls.Add("OpenURL " + url); }
        /// <summary>
        /// Here only a record is added. Unity closes a built player.
        /// </summary>
        public static void Quit() { calls.Add("Quit"); }

        static void Load(string level)
        {
            calls.Add("LoadLevel " + level);
            Debug.Log("level loaded: " + level);
            PlayerLoop.EndScene();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
