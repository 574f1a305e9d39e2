// Stand-in for the Unity engine's player loop (Unity engine, not rebuilt): object registry, life cycle, coroutines, Invoke, destroy queue, scenes, blanks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const int BlankArrayLength = 24; // the scripts index such arrays up to [20]

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        static int suspend; // > 0 while a scene builds or a copy is made: Awake/OnEnable wait

        sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at, repeat;
            public bool cancelled;
        }

        // ---------- registry ----------

        internal static void Register(GameObject go) => objects.Add(go);

        internal static IEnumerable<GameObject> Walk(GameObject root, bool activeOnly)
        {
            if (root.destroyed || (activeOnly && !root.activeInHierarchy)) yield break;
            yield return root;
            foreach (var list in new[] { root.transform.kids, root.transform.hidden })
                foreach (var t in list.ToArray())
                    foreach (var go in Walk(t.owner, activeOnly))
                        yield return go;
        }

        internal static IEnumerable<GameObject> Roots()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parentT == null && !go.destroyed) yield return go;
        }

        internal static void Clear()
        {
            suspend = 0;
            for (int round = 0; round < 5 && objects.Count > 0; round++)
                foreach (var go in Roots()) DestroyNow(go);
            foreach (var go in objects) go.destroyed = true; // made by the last OnDestroy
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
        }

        // ---------- reflection helpers ----------

        static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methodCache.TryGetValue(key, out var found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(flags))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            return methodCache[key] = found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(target, m.Name, e.InnerException); }
            return null;
        }

        internal static void Report(object target, string where, Exception e) =>
            Console.Error.WriteLine("Exception in " + target?.GetType().Name + "." + where + ": " + e);

        // a life-cycle message (Awake, Start, Update...) sent to a behaviour, if it has one
        static void Message(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            var result = Call(mb, m, null);
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        // ---------- components and blanks ----------

        static readonly Assembly stubs = typeof(Engine).Assembly;

        static bool IsFramework(Assembly a)
        {
            string n = a.GetName().Name;
            return n == "mscorlib" || n == "netstandard" || n.StartsWith("System") || n.StartsWith("Microsoft") || n == "Newtonsoft.Json";
        }

        // an engine or plug-in type of which a blank can be made
        internal static bool IsBlankable(Type t) =>
            t.Assembly == stubs && t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
            && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour)
            && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)
                || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);

        static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && t.Assembly != stubs && !IsFramework(t.Assembly) && t.IsDefined(typeof(SerializableAttribute), false)
            && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;

        static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
            && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        static IEnumerable<FieldInfo> FieldsOf(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(flags)) yield return f;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            var c = NewComponent(go, type);
            if (c.GetType().Assembly != stubs) FillBlanks(c, go, 0);
            if (suspend == 0 && c is MonoBehaviour mb && go.activeInHierarchy) Wake(mb);
            return c;
        }

        static Component NewComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            return c;
        }

        // what a scene or prefab would hold: blanks for the serialized fields left empty
        static void FillBlanks(object target, GameObject holder, int depth)
        {
            foreach (var f in FieldsOf(target.GetType()))
            {
                if (f.DeclaringType.Assembly == stubs || !IsSerialized(f)) continue;
                Type ft = f.FieldType;
                object value = f.GetValue(target);
                if (ft == typeof(string))
                {
                    if (value == null) f.SetValue(target, "");
                }
                else if (ft.IsArray && ft.GetArrayRank() == 1)
                {
                    var array = (Array)value;
                    if (array != null && array.Length > 0) continue;
                    Type et = ft.GetElementType();
                    // engine values (Color, Vector3...) get default elements; numbers, whose count the data relies on, stay empty for the scene method to size
                    bool fill = IsBlankable(et) || et == typeof(string) || IsSerializableClass(et) || (et.IsValueType && et.Assembly == stubs);
                    array = Array.CreateInstance(et, fill ? BlankArrayLength : 0);
                    for (int i = 0; i < array.Length; i++) array.SetValue(Blank(et, f.Name + i, holder, depth), i);
                    f.SetValue(target, array);
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // lists stay empty: the scripts fill their lists at run time
                    if (value == null) f.SetValue(target, Activator.CreateInstance(ft));
                }
                else if (value == null && (IsBlankable(ft) || IsSerializableClass(ft)))
                {
                    if (depth < 3) f.SetValue(target, Blank(ft, f.Name, holder, depth));
                }
                else if (value != null && IsSerializableClass(ft) && depth < 3)
                {
                    FillBlanks(value, holder, depth + 1);
                }
            }
        }

        static object Blank(Type t, string name, GameObject holder, int depth)
        {
            if (t == typeof(string)) return "";
            if (IsSerializableClass(t))
            {
                object plain = Activator.CreateInstance(t, true);
                if (depth < 3) FillBlanks(plain, holder, depth + 1);
                return plain;
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var go = new GameObject(name) { fieldBlank = true };
                go.transform.parentT = holder.transform;
                holder.transform.hidden.Add(go.transform);
                return t == typeof(GameObject) ? go : (object)go.GetComponent(t);
            }
            object o = Activator.CreateInstance(t, true);
            if (o is Object uo) uo.name = name;
            return o;
        }

        // ---------- activation ----------

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Message(mb, "Awake");
            }
            if (mb.enabled && !mb.onEnableCalled && !mb.destroyed && mb.owner.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                Message(mb, "OnEnable");
            }
        }

        // Awake / OnEnable for what became active under root
        internal static void Activate(GameObject root)
        {
            if (!root.activeInHierarchy) return;
            foreach (var c in root.components.ToArray())
            {
                if (!root.activeInHierarchy) return;
                if (c is MonoBehaviour mb && !mb.destroyed) Wake(mb);
            }
            foreach (var t in root.transform.kids.ToArray()) Activate(t.owner);
            foreach (var t in root.transform.hidden.ToArray()) Activate(t.owner);
        }

        // OnDisable and coroutine stop for what was active under root (root itself just went inactive)
        static void Deactivate(GameObject root)
        {
            foreach (var c in root.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                StopCoroutines(mb);
                if (mb.onEnableCalled)
                {
                    mb.onEnableCalled = false;
                    Message(mb, "OnDisable");
                }
            }
            foreach (var t in root.transform.kids.ToArray()) if (t.owner.selfActive) Deactivate(t.owner);
            foreach (var t in root.transform.hidden.ToArray()) if (t.owner.selfActive) Deactivate(t.owner);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.selfActive == value || go.destroyed) { go.selfActive = value; return; }
            bool was = go.activeInHierarchy;
            go.selfActive = value;
            bool now = go.activeInHierarchy;
            if (was && !now) Deactivate(go);
            else if (!was && now && suspend == 0) Activate(go);
        }

        internal static void SetParent(Transform t, Transform p, bool worldPositionStays)
        {
            bool was = t.owner.activeInHierarchy;
            t.Reparent(p, worldPositionStays);
            bool now = t.owner.activeInHierarchy;
            if (was && !now) Deactivate(t.owner);
            else if (!was && now && suspend == 0) Activate(t.owner);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.destroyed || mb.owner == null || !mb.owner.activeInHierarchy || suspend > 0) return;
            if (mb.enabled) Wake(mb);
            else if (mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Message(mb, "OnDisable");
            }
        }

        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.owner;
            if (go != null) {
                var t = go.transform;
                while (t.parentT != null) t = t.parentT;
                t.owner.keepOnLoad = true;
            }
        }

        // ---------- destroy ----------

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj == null) return;
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                if (go.transform.parentT != null)
                {
                    go.transform.parentT.kids.Remove(go.transform);
                    go.transform.parentT.hidden.Remove(go.transform);
                }
                DestroyTree(go);
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.components.ToArray()) Kill(c);
            go.destroyed = true;
            objects.Remove(go);
            foreach (var t in go.transform.kids.ToArray()) DestroyTree(t.owner);
            foreach (var t in go.transform.hidden.ToArray()) DestroyTree(t.owner);
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                CancelInvokes(mb);
                if (mb.awoken && !mb.destroyCalled)
                {
                    mb.destroyCalled = true;
                    Message(mb, "OnDestroy");
                }
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---------- Instantiate ----------

        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = (GameObject)(Object)original; // the game instantiates GameObjects only

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            suspend++;
            GameObject copy;
            try
            {
                copy = CopyObjects(source, map);
                copy.name = source.name + "(Clone)";
                copy.fieldBlank = false;
                foreach (var pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component c) CopyFields(c, pair.Value, map);
                var t = copy.transform;
                if (parent != null) t.Reparent(parent, false);
                else
                {
                    t.localPosition = source.transform.position;
                    t.localRotation = source.transform.rotation;
                }
                if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            }
            finally { suspend--; }
            if (suspend == 0) Activate(copy);
            return (T)(Object)copy;
        }

        static GameObject CopyObjects(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, selfActive = src.selfActive, fieldBlank = src.fieldBlank };
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = NewComponent(go, c.GetType());
            foreach (var t in src.transform.kids)
            {
                var child = CopyObjects(t.owner, map);
                child.transform.parentT = go.transform;
                go.transform.kids.Add(child.transform);
            }
            foreach (var t in src.transform.hidden)
            {
                var child = CopyObjects(t.owner, map);
                child.transform.parentT = go.transform;
                go.transform.hidden.Add(child.transform);
            }
            return go;
        }

        static readonly HashSet<string> bookkeeping = new HashSet<string>
            { "owner", "destroyed", "instanceId", "awoken", "started", "onEnableCalled", "destroyCalled", "parentT", "kids", "hidden" };

        // engine state is copied whole; a game class copies its serialized fields (as Unity does)
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in FieldsOf(from.GetType()))
            {
                if (f.IsStatic || f.IsLiteral) continue;
                bool engine = f.DeclaringType.Assembly == stubs;
                if (engine ? (bookkeeping.Contains(f.Name) && f.DeclaringType.Namespace == "UnityEngine") : !IsSerialized(f)) continue;
                f.SetValue(to, CopyValue(f.GetValue(from), map, engine));
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool engine)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var mapped)) return mapped;
            Type t = v.GetType();
            if (v is Object || t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (v is Delegate d)
            {
                Delegate result = null;
                foreach (var one in d.GetInvocationList())
                    result = Delegate.Combine(result, one.Target != null && map.TryGetValue(one.Target, out var nt)
                        ? Delegate.CreateDelegate(one.GetType(), nt, one.Method) : one);
                return result;
            }
            if (v is Array a)
            {
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = copy;
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, engine), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                map[v] = copy;
                foreach (var e in (IList)v) copy.Add(CopyValue(e, map, engine));
                return copy;
            }
            if (t.Assembly == stubs || IsSerializableClass(t))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                map[v] = copy;
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }

        // ---------- coroutines ----------

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (mb.destroyed || !mb.owner.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.finished)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(co.owner, "coroutine", e); co.finished = true; return; }
                if (co.finished) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.finished = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingFor = y;
                co.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object y = co.waitingFor;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= co.yieldFrame) return false;
            if (y is WaitForSeconds) return Time.time >= co.resumeAt;
            if (y is AsyncOperation op) return op.isDone;
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.finished) continue;
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.finished = true; continue; }
                if (Ready(co, endOfFrame)) Step(co);
            }
            coroutines.RemoveAll(c => c.finished);
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var co in coroutines)
                if (co.owner == mb) co.finished = true;
        }

        // ---------- Invoke / SendMessage ----------

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) =>
            invokes.Add(new Invocation { target = mb, method = method, at = Time.time + time, repeat = repeat });

        static void CancelInvokes(MonoBehaviour mb)
        {
            foreach (var i in invokes)
                if (i.target == mb) i.cancelled = true;
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.cancelled || i.at > Time.time) continue;
                if (i.target.destroyed) { i.cancelled = true; continue; }
                if (i.repeat > 0f) i.at += i.repeat; else i.cancelled = true;
                var m = FindMethod(i.target.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.target, m, null);
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        internal static void SendMessage(GameObject go, string method, object value)
        {
            bool received = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                var m = FindMethod(c.GetType(), method, 1);
                if (m == null) continue;
                received = true;
                Call(c, m, new[] { value });
            }
            if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        // ---------- GameObject.Find ----------

        internal static GameObject FindActive(string path)
        {
            bool fromRoot = path.StartsWith("/");
            var parts = path.Trim('/').Split('/');
            foreach (var go in objects)
            {
                if (go.destroyed || go.fieldBlank || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                var t = go.transform;
                int i = parts.Length - 2;
                for (; i >= 0; i--)
                {
                    t = t.parentT;
                    if (t == null || t.owner.name != parts[i]) break;
                }
                if (i < 0 && (!fromRoot || t.parentT == null)) return go;
            }
            return null;
        }

        // ---------- the frame ----------

        internal static void Frame()
        {
            DestroyDue(); // destroyed between frames (a typed line): gone at the end of that moment, as at a frame's end
            Time.Advance();
            UnityHost.RaiseFrameStarted();
            Input.BeginFrame();
            Scenes.Tick();
            RunStarts();
            var list = behaviours.ToArray();
            if (Time.timeScale > 0f) Broadcast(list, "FixedUpdate");
            if (Time.timeScale > 0f) BoxCollider.Step(); // the physics step: trigger messages
            RunStarts();
            Broadcast(behaviours.ToArray(), "Update");
            RunInvokes();
            RunCoroutines(false);
            Broadcast(behaviours.ToArray(), "LateUpdate");
            RunCoroutines(true);
            DestroyDue();
        }

        static void DestroyDue()
        {
            foreach (var pair in destroyQueue.ToArray())
                if (pair.Value <= Time.time)
                {
                    destroyQueue.Remove(pair);
                    DestroyNow(pair.Key);
                }
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (var mb in behaviours.ToArray())
                {
                    if (mb.started || !mb.awoken || mb.destroyed || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    any = true;
                    Message(mb, "Start");
                }
            }
        }

        static void Broadcast(MonoBehaviour[] list, string name)
        {
            foreach (var mb in list)
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Message(mb, name);
        }

        // ---------- scene load (single mode) ----------

        internal static void LoadScene(Action build)
        {
            foreach (var go in Roots())
                if (!go.keepOnLoad) DestroyNow(go);
            destroyQueue.RemoveAll(p => p.Key.destroyed);
            suspend++;
            try { build?.Invoke(); }
            catch (Exception e) { Report(null, "scene build", e); }
            finally { suspend--; }
            if (suspend == 0)
                foreach (var go in Roots()) Activate(go);
        }
    }
}
