// Stand-in for the Unity engine's player loop: object lifetimes, messages found by name, coroutines,
// simulated time, 2D bodies moved by velocity and gravity, and scene loads. A host program names the
// scenes (Scenes), builds each one's objects (Build), then runs frames; nothing here is Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        public static string[] Scenes = new string[0];
        public static Action<string> Build = name => { };
        public static bool QuitRequested;
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string activeScene = "";
        static string pendingScene;
        static bool building;
        static double time, realtime;
        internal static System.Random random = new System.Random();

        /// <summary>Forgets every object, coroutine, time and setting: a new run in the same process.</summary>
        public static void Reset(int seed)
        {
            foreach (GameObject o in objects) { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; }
            objects.Clear(); coroutines.Clear(); toDestroy.Clear(); Errors.Clear();
            activeScene = ""; pendingScene = null; QuitRequested = false; time = realtime = 0;
            Time.timeScale = 1f; Time.deltaTime = 0; Time.timeSinceLevelLoad = 0; Time.frameCount = 0;
            AudioListener.volume = 1f;
            random = new System.Random(seed);
            PlayerPrefs.Forget();
            InControl.PlayerAction.ReleaseAll();
        }

        /// <summary>Loads a scene of the build list at once, as the player does at launch.</summary>
        public static void Launch(int index) { Load(Scenes[index]); }

        /// <summary>Takes an object out of the scene: it stays as a prefab that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject o in Tree(go)) objects.Remove(o);
            return go;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            // Each frame lasts exactly FrameSeconds of unscaled time, unlike Unity, where the
            // length of a frame varies with the machine and its load.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            time += Time.deltaTime;
            realtime += FrameSeconds;
            Time.timeSinceLevelLoad += Time.deltaTime;

            StartPending();
            // FixedUpdate runs exactly once per frame here, with the frame's scaled step, unlike
            // Unity, which runs it on its own fixed timestep, zero or more times in a frame.
            Broadcast("FixedUpdate", true);
            foreach (Rigidbody2D body in Find<Rigidbody2D>().ToList())
            {
                // Bodies fall under a fixed gravity of 9.81 and move by velocity alone: nothing
                // collides and angularVelocity never turns them, unlike Unity's 2D physics.
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * Time.deltaTime);
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            Broadcast("Update", true);
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!co.done && co.owner.gameObject.activeInHierarchy && co.resumeFrame <= Time.frameCount
                    && time >= co.resumeTime - 1e-6 && realtime >= co.resumeRealtime - 1e-6)
                    Step(co);
            }
            coroutines.RemoveAll(co => co.done);
            Broadcast("LateUpdate", true);
            DestroyPending();
            if (pendingScene != null) Load(pendingScene);
        }

        /// <summary>An object of the scene by name, active or not, for the host's commands.</summary>
        public static GameObject FindAny(string name)
        {
            return objects.FirstOrDefault(o => !o.destroyed && o.name == name);
        }

        /// <summary>Sends a message to every behaviour of an object, as Unity does for contacts.</summary>
        public static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToList())
                Call(mb, message, argument);
        }

        public static void Quit()
        {
            Broadcast("OnApplicationQuit", false);
            QuitRequested = true;
        }

        internal static void LoadScene(string name) { pendingScene = name; }

        static void Load(string name)
        {
            pendingScene = null;
            foreach (GameObject o in objects.ToList())
                if (o.transform.parent == null && !o.dontDestroyOnLoad) Destroy(o);
            DestroyPending();
            activeScene = name;
            Time.timeSinceLevelLoad = 0;
            int first = objects.Count;
            building = true;
            try { Build(name); } finally { building = false; }
            List<GameObject> built = objects.Skip(first).ToList();
            foreach (GameObject o in built) Awake(o);
            foreach (GameObject o in built) StartNow(o);
        }

        internal static T AddComponent<T>(GameObject go, T component) where T : Component
        {
            component.owner = go;
            go.components.Add(component);
            if (!building && go.activeInHierarchy && component is MonoBehaviour mb) AwakeOne(mb);
            return component;
        }

        internal static IEnumerable<T> Find<T>()
        {
            foreach (GameObject o in objects.ToList())
                if (!o.destroyed && o.activeInHierarchy)
                    foreach (T c in o.components.OfType<T>()) yield return c;
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject o in Tree(child.gameObject)) yield return o;
        }

        internal static GameObject Root(Object obj)
        {
            Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.active == value) return;
            List<GameObject> wasActive = Tree(go).Where(o => o.activeInHierarchy).ToList();
            go.active = value;
            // Activating calls Awake on behaviours that have not yet woken but sends no OnEnable,
            // unlike Unity, which calls OnEnable on each enabled behaviour that becomes active.
            if (value) { foreach (GameObject o in Tree(go)) if (o.activeInHierarchy) Awake(o); return; }
            foreach (GameObject o in wasActive)
            {
                // OnDisable reaches every behaviour of an object that was active, enabled or not,
                // unlike Unity, which sends it only to enabled behaviours.
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList()) Call(mb, "OnDisable", null);
                coroutines.RemoveAll(co => co.owner.gameObject == o);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject go)
                {
                    List<GameObject> tree = Tree(go).ToList();
                    foreach (GameObject o in tree) DestroyComponents(o, o.components.ToList());
                    foreach (GameObject o in tree) { o.destroyed = true; objects.Remove(o); }
                    if (go.transform.parent != null) go.transform.parent = null;
                }
                else if (obj is Component c)
                {
                    DestroyComponents(c.gameObject, new List<Component> { c });
                    c.gameObject.components.Remove(c);
                }
            }
        }

        static void DestroyComponents(GameObject o, List<Component> list)
        {
            bool active = o.activeInHierarchy;
            foreach (MonoBehaviour mb in list.OfType<MonoBehaviour>())
            {
                // As with deactivation, a disabled behaviour still gets OnDisable here, which
                // Unity does not send it.
                if (active && mb.awoken) Call(mb, "OnDisable", null);
                if (mb.awoken) Call(mb, "OnDestroy", null);
            }
            foreach (Component c in list) c.destroyed = true;
            coroutines.RemoveAll(co => list.Contains(co.owner));
        }

        static void Awake(GameObject o)
        {
            if (!o.destroyed && o.activeInHierarchy)
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList()) AwakeOne(mb);
        }

        static void AwakeOne(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        static void StartNow(GameObject o)
        {
            if (o.destroyed || !o.activeInHierarchy) return;
            foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
                if (mb.awoken && !mb.started && mb.enabled) { mb.started = true; Call(mb, "Start", null); }
        }

        static void StartPending()
        {
            foreach (GameObject o in objects.ToList()) StartNow(o);
        }

        static void Broadcast(string message, bool startedOnly)
        {
            foreach (GameObject o in objects.ToList())
            {
                if (o.destroyed || !o.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
                    if (!mb.destroyed && (!startedOnly || (mb.started && mb.enabled)) && o.activeInHierarchy)
                        Call(mb, message, null);
            }
        }

        internal static void Call(MonoBehaviour mb, string message, object argument)
        {
            Type type = mb.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try { method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == owner && ReferenceEquals(co.routine, routine)) co.done = true;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { co.done = true; return; }
            object wait = co.routine.Current;
            co.resumeFrame = Time.frameCount + 1;
            // Any other yielded value waits exactly one frame, unlike Unity, where yielding a
            // Coroutine waits for that coroutine to finish and WaitForEndOfFrame resumes later in
            // the same frame.
            if (wait is WaitForSeconds w) co.resumeTime = time + w.seconds;
            else if (wait is WaitForSecondsRealtime r) co.resumeRealtime = realtime + r.seconds;
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try { copy = Copy(source, null, map); }
            finally { building = wasBuilding; }
            foreach (KeyValuePair<object, object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            Vector3 offset = position - source.transform.position;
            foreach (GameObject o in Tree(copy)) o.transform.position += offset;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.name = source.name + "(Clone)";
            if (!building) foreach (GameObject o in Tree(copy)) Awake(o);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.position = source.transform.position;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)Activator.CreateInstance(c.GetType());
                clone.owner = go;
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        // Public fields are copied, as Unity copies serialized ones (dictionaries are not); references
        // into the copied tree point at the copies, and arrays and lists are copied rather than shared.
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                // Private fields marked SerializeField are not copied, unlike Unity, which
                // serializes them and so carries their values to the copy.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!typeof(IDictionary).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object copy)) return copy;
            if (value is Array array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) result.Add(Remap(item, map));
                return result;
            }
            return value;
        }
    }
}
