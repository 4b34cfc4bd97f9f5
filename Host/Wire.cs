/*
 * Does in code what the inspector does. Obj makes objects under a parent, Add finds or adds a
 * component, and Set writes fields by name from alternating name and value arguments, walking base
 * types and converting between arrays and lists.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Host
{
    // What the inspector does in the editor: objects, components and their serialized fields, set in code.
    public static class Wire
    {
        /// <summary>
        /// Non-public fields are included so that private serialized fields can be set.
        /// </summary>
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            if (!active) go.SetActive(false);
            return go;
        }

        public static GameObject Obj(string name, GameObject parent, bool active = true) => Obj(name, parent.transform, active);

        // Adds a component and sets its fields from name/value pairs: Add<Foo>(go, "speed", 2f, "target", t).
        public static T Add<T>(GameObject go, params object[] pairs) where T : Component
        {
            var component = go.GetComponent<T>();
            // GetComponent may return a subclass of T. Only a component of exactly type T is
            // reused; otherwise a new one is added.
            if (component == null || typeof(T) != component.GetType()) component = go.AddComponent<T>();
            return Set(component, pairs);
        }

        public static T Set<T>(T target, params object[] pairs)
        {
            // Pairs go name, then value, and an odd count throws when the last value is read.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                SetField(target, (string)pairs[i], pairs[i + 1]);
            }
            return target;
        }

        public static object Get(object target, string name) => Find(target.GetType(), name).GetValue(target);

        private static void SetField(object target, string name, object value)
        {
            FieldInfo field = Find(target.GetType(), name);
            field.SetValue(target, Convert(value, field.FieldType));
        }

        private static FieldInfo Find(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                // GetField does not return a base class's private fields, so each type in the
                // chain is searched on its own, nearest first.
                var field = t.GetField(name, Fields | BindingFlags.DeclaredOnly);
                if (field != null) return field;
            }
            throw new MissingFieldException(type.Name, name);
        }

        // Arrays given for lists (and the other way round) are copied into the field's own collection type.
        private static object Convert(object value, Type type)
        {
            // Nulls, values already of the field's type, strings and non-collections pass through
            // untouched.
            if (value == null || type.IsInstanceOfType(value) || !(value is IEnumerable items) || value is string) return value;
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            var list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(element));
            // E.g. a Transform[] given for a List<Transform> field becomes a new List<Transform>
            // holding the same items, and a list given for an array field becomes an array.
            foreach (var item in items) list.Add(item);
            if (!type.IsArray) return list;
            var array = Array.CreateInstance(element, list.Count);
            list.CopyTo(array, 0);
            return array;
        }
    }
}
