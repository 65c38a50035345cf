// Stand-in for the engine's scene: the object tree, message calls, cloning, self-building prefabs and destruction.
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    internal static class Scene
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();

        /// <summary>
        /// Every woken script not yet destroyed, in the order they woke (Start and Update order).
        /// </summary>
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();

        internal static readonly List<Object> PendingDestroy = new List<Object>();

        private static readonly Dictionary<string, MethodInfo> MessageCache = new Dictionary<string, MethodInfo>();

        private static readonly HashSet<Type> Wiring = new HashSet<Type>();

        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// The objects of the scene that are active in the hierarchy, depth first.
        /// </summary>
        internal static IEnumerable<GameObject> LiveObjects()
        {
            var stack = new Stack<Transform>();
            for (int i = Roots.Count - 1; i >= 0; i--)
            {
                stack.Push(Roots[i].transform);
            }

            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (!t.gameObject.Live)
                {
                    continue;
                }

                yield return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--)
                {
                    stack.Push(t.GetChild(i));
                }
            }
        }

        private static bool ComputeLive(GameObject go)
        {
            if (go.IsDestroyed)
            {
                return false;
            }

            for (var t = go.transform; !ReferenceEquals(t, null); t = t.parent)
            {
                if (!t.gameObject.ActiveSelf || t.gameObject.IsAsset)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Brings the object and its children to their current activity, waking, enabling or
        /// disabling their scripts (a disabled object's coroutines stop).
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            bool live = ComputeLive(go);
            if (live != go.Live)
            {
                go.Live = live;
                foreach (var c in go.Components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (go.Live != live)
                    {
                        break;
                    }

                    if (ReferenceEquals(mb, null) || mb.IsDestroyed)
                    {
                        continue;
                    }

                    if (live)
                    {
                        Activate(mb);
                    }
                    else
                    {
                        if (mb.Awoken && mb.Enabled)
                        {
                            Send(mb, "OnDisable");
                        }

                        Coroutines.StopAll(mb);
                    }
                }
            }

            foreach (var child in go.transform.Children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>
        /// Awake (once), then OnEnable if the script is enabled.
        /// </summary>
        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.Awoken)
            {
                mb.Awoken = true;
                Behaviours.Add(mb);
                Send(mb, "Awake");
            }

            if (mb.Enabled && mb.Owner.Live && !mb.IsDestroyed)
            {
                Send(mb, "OnEnable");
            }
        }

        /// <summary>
        /// Calls a message method declared at any visibility on the script's most derived class
        /// (or the nearest base that declares it). An exception is logged, as the engine does.
        /// </summary>
        internal static object Send(MonoBehaviour mb, string name, params object[] args)
        {
            var type = mb.GetType();
            var key = type.AssemblyQualifiedName + ":" + name + ":" + args.Length;
            MethodInfo method;
            if (!MessageCache.TryGetValue(key, out method))
            {
                var argTypes = new Type[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    argTypes[i] = args[i].GetType();
                }

                for (var t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, AllInstance, null, argTypes, null);
                }

                MessageCache[key] = method;
            }

            if (method == null)
            {
                return null;
            }

            try
            {
                return method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        private static bool IsRuntimeName(string name)
        {
            Guid id;
            return name.All(char.IsDigit) || Guid.TryParse(name, out id);
        }

        /// <summary>
        /// Follows a '/' path of child names; where build is asked and the object is part of a
        /// prefab, a missing child is made.
        /// </summary>
        internal static Transform FindPath(Transform t, string path, bool build)
        {
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }

                Transform next = null;
                foreach (var child in t.Children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }

                if (ReferenceEquals(next, null))
                {
                    // A name the game gives an object at run time (a number, an id) is never one
                    // the editor made, so the prefab does not make it.
                    if (!build || !t.gameObject.SelfBuilding || IsRuntimeName(part))
                    {
                        return null;
                    }

                    // Unity's Transform.Find only looks children up and gives null for a missing
                    // one. In this stub, a self-building prefab or clone gains a new child here
                    // instead, on its parent's layer.
                    var go = new GameObject(part, false) { SelfBuilding = true, layer = t.gameObject.layer };
                    go.transform.SetParentRaw(t);
                    go.Live = ComputeLive(go);
                    next = go.transform;
                }

                t = next;
            }

            return t;
        }

        internal static bool CanAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform);
        }

        /// <summary>
        /// What the editor's wiring would have done for a component added within a prefab: its
        /// empty public fields of engine types get children named after the fields (GameObject,
        /// Transform or the component type), blank textures, or empty arrays.
        /// </summary>
        internal static void Wire(Component c)
        {
            var type = c.GetType();
            bool added = Wiring.Add(type);
            try
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (IsStandIn(f.DeclaringType.Assembly) || f.GetValue(c) != null)
                    {
                        continue;
                    }

                    var ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(GameObject))
                    {
                        value = FindPath(c.transform, f.Name, true).gameObject;
                    }
                    else if (ft == typeof(Transform))
                    {
                        value = FindPath(c.transform, f.Name, true);
                    }
                    else if (ft == typeof(Texture) || ft == typeof(Texture2D))
                    {
                        value = new Texture2D { name = f.Name };
                    }
                    else if (CanAdd(ft) && !Wiring.Contains(ft))
                    {
                        value = FindPath(c.transform, f.Name, true).gameObject.GetComponent(ft);
                    }
                    else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                    {
                        value = Array.CreateInstance(ft.GetElementType(), 0);
                    }

                    if (value != null)
                    {
                        f.SetValue(c, value);
                    }
                }
            }
            finally
            {
                if (added)
                {
                    Wiring.Remove(type);
                }
            }
        }

        private static bool IsStandIn(Assembly assembly)
        {
            var name = assembly.GetName().Name;
            return name == "UnityEngine" || name == "NGUI" || name == "FingerGestures";
        }

        internal static Object Clone(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }

            var source = original as GameObject;
            if (ReferenceEquals(source, null))
            {
                var component = original as Component;
                if (ReferenceEquals(component, null))
                {
                    // Unity can instantiate any Object, such as a texture or a ScriptableObject.
                    // This stub throws for anything that is neither a GameObject nor a component.
                    throw new NotSupportedException("Only GameObjects and components are instantiated here.");
                }

                source = component.Owner;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(source, map);
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }

            copy.name = source.name + "(Clone)";
            Roots.Add(copy);
            Refresh(copy);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, false)
            {
                ActiveSelf = source.ActiveSelf,
                SelfBuilding = source.SelfBuilding,
                layer = source.layer,
                tag = source.tag,
            };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (var c in source.Components)
            {
                if (c is Transform)
                {
                    continue;
                }

                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.Owner = go;
                go.Components.Add(n);
                map[c] = n;
                if (c is Behaviour)
                {
                    ((Behaviour)n).Enabled = ((Behaviour)c).Enabled;
                }
            }

            foreach (var child in source.transform.Children)
            {
                CloneTree(child.gameObject, map).transform.SetParentRaw(go.transform);
            }

            return go;
        }

        /// <summary>
        /// Copies what the engine serializes: public fields of the game's scripts, every field
        /// of the stand-ins' own components; values, engine objects (re-pointed into the clone)
        /// and arrays or lists of them. Other fields keep what the constructor gave them.
        /// </summary>
        private static void CopyFields(Component source, Component target, Dictionary<object, object> map)
        {
            for (var t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool standIn = IsStandIn(t.Assembly);
                foreach (var f in t.GetFields(AllInstance))
                {
                    // Unity also serializes non-public fields marked SerializeField and fields
                    // whose type is a Serializable class. This test skips both, so such fields of
                    // a clone keep what the constructor gave them.
                    if ((f.IsPublic || standIn) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serialized(f.FieldType))
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
                    }
                }
            }
        }

        private static bool Serialized(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serialized(t.GetElementType());
            }

            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serialized(t.GetGenericArguments()[0]);
            }

            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object)
            {
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }

            var array = value as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }

                return copy;
            }

            var list = value as IList;
            if (list != null)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    copy.Add(CopyValue(item, map));
                }

                return copy;
            }

            return value;
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (ReferenceEquals(obj, null) || obj.IsDestroyed)
            {
                return;
            }

            if (immediate)
            {
                DestroyNow(obj);
            }
            else if (!PendingDestroy.Contains(obj))
            {
                PendingDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Runs the destructions asked for during the frame (and those they ask for in turn).
        /// </summary>
        internal static void EndOfFrame()
        {
            while (PendingDestroy.Count > 0)
            {
                var batch = PendingDestroy.ToArray();
                PendingDestroy.Clear();
                foreach (var obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.IsDestroyed)
            {
                return;
            }

            var go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                DestroyTree(go);
                go.transform.SetParentRaw(null);
                Roots.Remove(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            }
            else if (obj is Component)
            {
                DestroyComponent((Component)obj);
            }
            else
            {
                // Objects other than GameObjects and components, such as textures, are only marked
                // destroyed here, so they compare equal to null.
                obj.IsDestroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            // As in Unity, OnDisable of a destroyed object runs while it is still active.
            bool wasLive = go.Live;
            foreach (var c in go.Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && wasLive && mb.Awoken && mb.Enabled && !mb.IsDestroyed)
                {
                    Send(mb, "OnDisable");
                }
            }
            go.Live = false;

            foreach (var c in go.Components.ToArray())
            {
                if (!(c is Transform))
                {
                    DestroyComponent(c);
                }
            }

            foreach (var child in go.transform.Children.ToArray())
            {
                DestroyTree(child.gameObject);
            }

            go.IsDestroyed = true;
            go.transform.IsDestroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (!ReferenceEquals(mb, null))
            {
                if (mb.Awoken && mb.Enabled && c.Owner.Live)
                {
                    Send(mb, "OnDisable");
                }

                if (mb.Awoken)
                {
                    Send(mb, "OnDestroy");
                }

                Behaviours.Remove(mb);
                Coroutines.StopAll(mb);
            }

            c.Owner.Components.Remove(c);
            c.IsDestroyed = true;
        }
    }
}
