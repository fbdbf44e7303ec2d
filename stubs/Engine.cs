/*
 * Stand-in for the Unity engine's object model (not Unity's code): GameObjects with components,
 * messages found by name, invokes, coroutines, one 1/60 s frame per Engine.Frame call, plain
 * trigger physics and scene loading. Engine is what the host uses in the Unity player's place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object counts as null, as in Unity.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (!a || !b) ? (!a && !b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>
        /// A component passed as original throws InvalidCastException here, since only a GameObject
        /// is copied; Unity clones the component's GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab, active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.scene.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (!prefab && !Engine.loading && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && !prefab && !Engine.loading) Engine.Wake(this, value);
        }

        /// <summary>
        /// Only an exact name matches here; Unity's Find also takes a path such as a/b through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag,
        /// unlike Unity, which throws a UnityException.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });

        public void CancelInvoke() => Engine.invokes.RemoveAll(c => c.owner == (object)this);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            Engine.Resume(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float due;
        internal int frame;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;

        /// <summary>Setting the parent keeps the local position and rotation.</summary>
        public Transform parent
        {
            get => parentT;
            // Unity's parent setter keeps the world position instead, so moving an object under a
            // placed parent changes where it stands here but not in Unity.
            set { parentT?.children.Remove(this); parentT = value; value?.children.Add(this); }
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }

        public Vector3 position
        {
            get => parentT is null ? localPos : parentT.TransformPoint(localPos);
            set => localPos = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }

        public Quaternion rotation
        {
            get => parentT is null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * p;
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target)
        {
            if (target != null) rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    /// <summary>A UI transform: anchoredPosition places the object at (x, y).</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPos; set => localPos = new Vector3(value.x, value.y, localPos.z); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>Plain trigger physics: colliders are spheres (circles in 2D) of the given radius.</summary>
    public class Collider : Component { public float radius = 0.5f; }
    public class Collider2D : Component { public float radius = 0.5f; }
    /// <summary>
    /// No body moves here: unlike Unity, a Rigidbody applies no gravity or velocity and only marks
    /// its object as the body side of a trigger pair.
    /// </summary>
    public class Rigidbody : Component { public void WakeUp() { } }
    public class Rigidbody2D : Component { }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.Live().SelectMany(g => g.components.OfType<Collider>())
                .Where(c => Vector3.Distance(position, c.transform.position) <= radius + c.radius).ToArray();
    }

    /// <summary>
    /// What the Unity player does around the scripts: the scene, the frame, the speakers, the
    /// screen. The host registers scene builders in Scenes and drives Frame.
    /// </summary>
    public static class Engine
    {
        internal class Call { public MonoBehaviour owner; public string method; public float due, repeat; }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loading;
        internal static int pendingScene = -1;
        static int frameCount;
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static readonly Dictionary<(Type, string), (MethodInfo, int)> methods = new Dictionary<(Type, string), (MethodInfo, int)>();

        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static int SceneIndex { get; private set; } = -1;
        /// <summary>The speakers: how often each clip was played.</summary>
        public static readonly Dictionary<string, int> Played = new Dictionary<string, int>();
        /// <summary>The screen: what OnGUI drew in the last frame.</summary>
        public static readonly List<string> Labels = new List<string>();
        /// <summary>Exceptions thrown by the scripts, logged and passed over as Unity does.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Starts a new game: no objects, time at 0, nothing played.</summary>
        public static void Reset()
        {
            foreach (GameObject g in scene) Mark(g);
            scene.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); touching.Clear();
            Played.Clear(); Labels.Clear(); Errors.Clear();
            Time.time = 0f; Time.timeScale = 1f; frameCount = 0; pendingScene = -1; SceneIndex = -1;
        }

        /// <summary>Active, living scene objects.</summary>
        public static IEnumerable<GameObject> Live() => scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        /// <summary>Takes an object and its children out of the scene: it becomes a prefab.</summary>
        public static GameObject Prefab(GameObject g)
        {
            foreach (GameObject o in Tree(g)) { o.prefab = true; scene.Remove(o); }
            return g;
        }

        static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));

        /// <summary>Clears the scene but for what DontDestroyOnLoad kept, then builds the registered scene.</summary>
        public static void Load(int index)
        {
            pendingScene = -1;
            foreach (GameObject g in scene.Where(g => !g.kept && g.transform.parent is null).ToList()) Kill(g);
            SceneIndex = index;
            loading = true;
            try { Scenes[index](); } finally { loading = false; }
            foreach (GameObject g in scene.Where(g => !g.kept && g.transform.parent is null).ToList())
                if (g.activeInHierarchy) Wake(g, true);
            DestroyDue();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            StartNew();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Alive(b)) Send(b, "Update");
            foreach (Call c in invokes.ToList())
            {
                if (!invokes.Contains(c) || c.due > Time.time || !Alive(c.owner)) continue;
                if (c.repeat < 0f) invokes.Remove(c); else c.due += Math.Max(c.repeat, 1e-4f);
                Send(c.owner, c.method);
            }
            foreach (Coroutine c in coroutines.ToList())
                if (c.frame < frameCount && c.due <= Time.time) Resume(c);
            // Triggers run after Update and the invokes here, whereas Unity's physics step and its
            // OnTriggerEnter calls come before Update in a frame.
            Triggers<Collider, Rigidbody>(c => c.radius, false, "OnTriggerEnter");
            Triggers<Collider2D, Rigidbody2D>(c => c.radius, true, "OnTriggerEnter2D");
            StartNew();
            // OnGUI runs once a frame here; Unity calls it once per GUI event, several times a
            // frame, so per-call state such as Fading's alpha steps more often there.
            Labels.Clear();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Alive(b)) Send(b, "OnGUI");
            DestroyDue();
            if (pendingScene >= 0) Load(pendingScene);
        }

        /// <summary>Start runs once before a behaviour's first Update or OnGUI.</summary>
        static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Alive(b)) { b.started = true; Send(b, "Start"); }
        }

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Alive(Component c) => !c.destroyed && !c.gameObject.destroyed && !c.gameObject.prefab && c.gameObject.activeInHierarchy;

        internal static void Resume(Coroutine c)
        {
            if (!Alive(c.owner)) { coroutines.Remove(c); return; }
            try
            {
                if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
                c.frame = frameCount;
                // Any yield other than WaitForSeconds, including null or a nested routine, waits
                // one frame here; Unity waits for a nested coroutine to finish.
                c.due = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0f);
            }
            catch (Exception e) { coroutines.Remove(c); Report(c.owner, "coroutine", e); }
        }

        /// <summary>Both objects of a pair that starts touching get the message once; one of them needs a body.</summary>
        static void Triggers<TCollider, TBody>(Func<TCollider, float> radius, bool flat, string message) where TCollider : Component
        {
            List<TCollider> all = Live().SelectMany(g => g.components.OfType<TCollider>()).ToList();
            bool[] body = all.Select(c => c.GetComponent<TBody>() != null).ToArray();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    TCollider a = all[i], b = all[j];
                    if (!body[i] && !body[j]) continue;
                    Vector3 d = a.transform.position - b.transform.position;
                    if (flat) d.z = 0f;
                    if (d.magnitude > radius(a) + radius(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Only the entering message is sent, with no OnTriggerStay or OnTriggerExit
                    // and no isTrigger check, unlike Unity, which needs one of the two colliders
                    // to be a trigger.
                    foreach (Component c in a.gameObject.components.ToList()) if (Alive(c)) Send(c, message, b);
                    foreach (Component c in b.gameObject.components.ToList()) if (Alive(c)) Send(c, message, a);
                }
            touching.RemoveWhere(p => p.Item1 is TCollider);
            touching.UnionWith(now);
        }

        internal static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Send(c, "Awake");
            Send(c, "OnEnable");
        }

        /// <summary>An object came into (Awake the first time, OnEnable) or went out of (OnDisable) the active hierarchy.</summary>
        internal static void Wake(GameObject g, bool on)
        {
            foreach (Component c in g.components.ToList())
                if (!on) { if (c.awoken) Send(c, "OnDisable"); }
                else if (!c.awoken) Wake(c);
                else Send(c, "OnEnable");
            foreach (Transform t in g.transform.children.ToList())
                if (t.gameObject.activeSelf) Wake(t.gameObject, on);
        }

        /// <summary>Calls a method found by name, whatever its access, if the component has one.</summary>
        public static bool Send(Component c, string method, params object[] args)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var found))
            {
                MethodInfo info = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = found = (info, info?.GetParameters().Length ?? -1);
            }
            (MethodInfo m, int count) = found;
            if (m == null || count != args.Length) return false;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(c, method, e.InnerException); }
            return true;
        }

        static void Report(Component c, string method, Exception e)
        {
            string text = $"{e.GetType().Name} in {c.GetType().Name}.{method}: {e.Message}";
            Errors.Add(text);
            Console.WriteLine(text);
        }

        static void DestroyDue()
        {
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                if (d.obj is GameObject g) Kill(g);
                else if (d.obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
        }

        /// <summary>
        /// The scripts of an active object get OnDisable, but OnDestroy is never sent, unlike
        /// Unity.
        /// </summary>
        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            if (g.activeInHierarchy && !g.prefab) Wake(g, false);
            g.transform.parent?.children.Remove(g.transform);
            foreach (GameObject o in Tree(g).ToList()) { Mark(o); scene.Remove(o); }
        }

        static void Mark(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        /// <summary>
        /// Copies an object with its children and components; references to parts inside the
        /// original point at the copy's parts. The copy keeps its name and joins the scene.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CopyTree(original, null, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Every field is copied, private ones included; Unity copies only
                            // serialized fields, and the others keep the values a new instance
                            // starts with.
                            object v = f.GetValue(from);
                            f.SetValue(pair.Value, v != null && map.TryGetValue(v, out object inside) ? inside : v);
                        }
            loading = wasLoading;
            copy.transform.position = position ?? original.transform.position;
            copy.transform.rotation = rotation ?? original.transform.rotation;
            if (!loading && copy.activeInHierarchy) Wake(copy, true);
            return copy;
        }

        static GameObject CopyTree(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(o.name, o.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            g.tag = o.tag;
            g.active = o.active;
            g.transform.parent = parent;
            g.transform.localPos = o.transform.localPos;
            g.transform.localRot = o.transform.localRot;
            map[o] = g;
            map[o.transform] = g.transform;
            foreach (Component c in o.components.Where(c => !(c is Transform)))
                map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform t in o.transform.children) CopyTree(t.gameObject, g.transform, map);
            return g;
        }
    }
}
