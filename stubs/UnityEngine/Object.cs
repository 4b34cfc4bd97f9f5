// Stand-in for UnityEngine's Object (Unity engine, not available here): destroyed objects compare equal
// to null; Instantiate clones a GameObject tree with its components' serialized fields; deferred Destroy;
// DontDestroyOnLoad; FindObject(s)OfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;
        private readonly int instanceId = ++nextId;
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public int GetInstanceID() => instanceId;

        public override string ToString() => $"{name} ({GetType().FullName})";

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => instanceId;

        private static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) =>
            IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Cloner.Clone(original, parent);

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj))
            {
                Engine.MarkForDestroy(obj, t);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
            {
                // A child object makes its whole root hierarchy move to the don't-destroy scene in
                // this stub; Unity applies DontDestroyOnLoad only to root GameObjects (or their
                // components) and warns for others.
                SceneData.MoveToDontDestroy(go.transform.root.gameObject);
            }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (SceneData scene in SceneData.Loaded)
            {
                foreach (GameObject go in scene.objects)
                {
                    if (go.activeInHierarchy)
                    {
                        if (go is T g)
                        {
                            found.Add(g);
                        }
                        found.AddRange(go.components.OfType<T>());
                    }
                }
            }
            return found.ToArray();
        }
    }

    // Instantiate's copying: a new tree of objects, then the serialized fields copied with references
    // inside the original tree pointed at their clones.
    internal static class Cloner
    {
        private const int MaxDepth = 16;

        public static T Clone<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source == null)
            {
                // Only GameObjects and components can be cloned in this stub; Unity's Instantiate
                // also copies other objects such as ScriptableObjects, which throw
                // ArgumentException here.
                throw new ArgumentException("Instantiate: unsupported original " + original);
            }
            var map = new Dictionary<Object, Object>();
            SceneData target = parent != null ? parent.gameObject.sceneData : SceneData.ForNewObject();
            GameObject root;
            using (Engine.Hold())
            {
                root = CloneTree(source, target, map);
                root.name = source.name + "(Clone)";
                foreach (var pair in map)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
                if (parent != null)
                {
                    root.transform.SetParent(parent, false);
                }
            }
            Engine.ObjectAdded(root);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, SceneData scene, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, scene);
            go.activeSelfField = source.activeSelfField;
            map[source] = go;
            Transform st = source.transform;
            if (st is RectTransform)
            {
                go.AddComponent<RectTransform>();
            }
            go.transform.CopyLocal(st);
            map[st] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var copy = (Component)SerializedFields.New(c.GetType());
                go.Attach(copy);
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).enabledField = b.enabledField;
                }
                map[c] = copy;
            }
            for (int i = 0; i < st.childCount; i++)
            {
                GameObject child = CloneTree(st.GetChild(i).gameObject, scene, map);
                child.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields.Of(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                case string _:
                    return value;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        newArray.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                    }
                    return newArray;
                case IList list when SerializedFields.IsList(value.GetType()):
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        newList.Add(CopyValue(item, map, depth + 1));
                    }
                    return newList;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || depth > MaxDepth || !type.IsDefined(typeof(SerializableAttribute), false))
            {
                return value;
            }
            object copy = SerializedFields.New(type);
            foreach (FieldInfo f in SerializedFields.Of(type))
            {
                f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
            }
            return copy;
        }
    }
}
