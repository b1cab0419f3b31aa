// Stand-in for the Unity player's life cycle: scenes, prefabs, Awake/Start/Update, Invoke, Destroy, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static List<Component> waiting = new List<Component>();
        static List<Object> toDestroy = new List<Object>();
        static List<(MonoBehaviour mb, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int building;
        static bool buildingAsset;
        static string pendingLoad;
        internal static double clock;
        static double fixedClock;

        public static bool HasQuit;

        public static void AddScene(string name, Action build) { scenes[name] = build; }
        public static void AddResource(string path, Object obj) { resources[path] = obj; }
        internal static Object Resource(string path) { return resources.TryGetValue(path, out Object o) ? o : null; }

        // Builds an asset: never awoken or updated, not found by Find, kept across loads.
        public static GameObject Prefab(Func<GameObject> build)
        {
            bool was = buildingAsset;
            buildingAsset = true;
            building++;
            try { return build(); }
            finally { building--; buildingAsset = was; }
        }

        public static void LoadScene(string name)
        {
            pendingLoad = null;
            foreach (GameObject g in scene.ToArray())
                if (!g.transform.root.gameObject.keep) Kill(g);
            invokes.RemoveAll(i => !i.mb);
            Physics.Forget();
            Application.loadedLevelName = name;
            Debug.Log("scene " + name);
            building++;
            // An unknown name throws KeyNotFoundException here, while Unity's LoadScene logs an
            // error for a scene that is not in the build.
            try { scenes[name](); }
            finally { building--; }
            WakeWaiting();
        }

        // The first scene object with the name, active or not (for the host).
        public static GameObject FindAny(string name) { return scene.FirstOrDefault(g => g.name == name); }

        internal static void Join(GameObject go)
        {
            if (buildingAsset) go.asset = true;
            else scene.Add(go);
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.asset) return;
            if (building > 0) waiting.Add(c);
            else if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void WakeWaiting()
        {
            List<Component> list = waiting;
            waiting = new List<Component>();
            foreach (Component c in list)
                if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake");
            if (c.isOn && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in TreeComponents(go))
            {
                if (!ActiveBelow(c.gameObject, go)) continue;
                if (!c.awoken) { if (nowActive && !go.asset && building == 0) Wake(c); }
                else if (c.isOn) Call(c, nowActive ? "OnEnable" : "OnDisable");
            }
        }

        static bool ActiveBelow(GameObject g, GameObject top)
        {
            for (Transform t = g.transform; t.gameObject != top; t = t._parent)
                if (!t.gameObject.activeSelf) return false;
            return true;
        }

        // The object and all its descendants, depth first, active or not.
        static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> list = new List<GameObject> { go };
            foreach (Transform t in go.transform.children) list.AddRange(Tree(t.gameObject));
            return list;
        }

        static Component[] TreeComponents(GameObject go) { return Tree(go).SelectMany(g => g.components).ToArray(); }

        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        internal static void Call(Component c, string name, object arg = null)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return;
            // An exception from a message is rethrown here and ends the whole step, while Unity
            // logs it and goes on with the other scripts and the rest of the frame.
            try { m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { throw new Exception(c.GetType().Name + "." + name + ": " + e.InnerException.Message, e.InnerException); }
        }

        internal static void Later(MonoBehaviour mb, string method, float delay) { invokes.Add((mb, method, clock + delay)); }

        internal static void Load(string name) { pendingLoad = name; }

        internal static void Destroy(Object obj)
        {
            if (obj) toDestroy.Add(obj);
        }

        // Destroys now, children too.
        static void Kill(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    foreach (Component c in TreeComponents(go)) if (c.awoken && c.isOn && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
                if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
                KillTree(go);
            }
            else if (obj is Component c)
            {
                // Destroying a component sends it no OnDisable, and nothing here ever sends
                // OnDestroy, while Unity calls OnDisable on an enabled script that is being
                // destroyed and OnDestroy on each destroyed script.
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void KillTree(GameObject root)
        {
            foreach (GameObject go in Tree(root))
            {
                go.destroyed = true;
                scene.Remove(go);
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    if (c is Renderer r && r._material != null) r._material.destroyed = true;
                }
            }
        }

        // Clones the whole hierarchy; fields pointing inside the original point at the clones.
        internal static Object Clone(Object original)
        {
            GameObject root = original as GameObject ?? (original as Component)?.gameObject;
            if (root == null) return original.CloneShallow();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> gos = Tree(root);
            foreach (GameObject g in gos)
            {
                map[g] = g.CloneShallow();
                foreach (Component c in g.components) map[c] = c.CloneShallow();
            }
            List<Component> made = new List<Component>();
            foreach (GameObject g in gos)
            {
                GameObject n = (GameObject)map[g];
                Repoint(n, map);
                n.asset = false;
                n.keep = false;
                if (g == root) n.name = g.name + "(Clone)";
                scene.Add(n);
                foreach (Component c in n.components)
                {
                    Repoint(c, map);
                    c.awoken = c.started = false;
                    if (c is Renderer r) r._material = null;
                    made.Add(c);
                }
            }
            Transform t = ((GameObject)map[root]).transform;
            if (t._parent != null && !map.ContainsKey(t._parent)) { t._parent = null; t.localPosition = root.transform.position; t.localRotation = root.transform.rotation; }
            // While a scene or prefab is being built, clones wait for Awake until the build ends,
            // while Unity's Instantiate runs Awake on active clones before it returns.
            if (building > 0) waiting.AddRange(made);
            else foreach (Component c in made) if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
            return map[original];
        }

        static void Repoint(object obj, Dictionary<Object, Object> map)
        {
            for (Type k = obj.GetType(); k != null && k != typeof(object); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(obj);
                    if (v == null) continue;
                    if (v is Delegate) f.SetValue(obj, null);
                    else if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(obj, n); }
                    else if (v is Array a)
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object n)) copy.SetValue(n, i);
                        f.SetValue(obj, copy);
                    }
                    else if (v is IList l && v.GetType().IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in l) copy.Add(e is Object eo && map.TryGetValue(eo, out Object n) ? n : e);
                        f.SetValue(obj, copy);
                    }
                }
        }

        static Component[] Live()
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => c.awoken && c.isOn && c is Behaviour).ToArray();
        }

        static void Each(string message)
        {
            foreach (Component c in Live())
                if (!c.destroyed && c.isOn && c.gameObject.activeInHierarchy) Call(c, message);
        }

        public static void Step(float dt = 1 / 60f)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Input.BeginStep();
            foreach (Component c in Live())
                if (!c.started && !c.destroyed && c.isOn && c.gameObject.activeInHierarchy) { c.started = true; Call(c, "Start"); }
            fixedClock += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (fixedClock >= Time.fixedDeltaTime - 1e-6)
            {
                fixedClock -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Simulate();
            }
            Time.deltaTime = frameDelta;
            Each("Update");
            clock += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.due <= clock + 1e-6).ToArray())
            {
                invokes.Remove(i);
                if (i.mb) Call(i.mb, i.method);
            }
            Each("LateUpdate");
            foreach (Object o in toDestroy.ToArray()) Kill(o);
            toDestroy.Clear();
            invokes.RemoveAll(i => !i.mb);
            if (pendingLoad != null) LoadScene(pendingLoad);
            Time.frameCount++;
            Input.EndStep();
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60); i < n && !HasQuit; i++) Step();
        }
    }
}
