// Stand-in for the Unity serializer's field rules (part of the Unity engine, not available here):
// which instance fields Unity saves, used by JsonUtility, Resources and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace StandIn
{
    public static class SerializedFields
    {
        /// <summary>
        /// Nesting stops after 8 levels here. Unity's serializer goes to a depth of 10 before it
        /// stops and warns.
        /// </summary>
        private const int MaxDepth = 8;
        private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        // Base class fields first. Public non-static non-readonly fields without [NonSerialized], or
        // [SerializeField] ones, of a type Unity can save (not delegates, dictionaries, interfaces...).
        public static FieldInfo[] Of(Type type)
        {
            if (cache.TryGetValue(type, out var found))
            {
                return found;
            }
            var chain = new Stack<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(UnityEngine.Object); t = t.BaseType)
            {
                chain.Push(t);
            }
            var fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(UnityEngine.SerializeField)))
                        && CanSave(f.FieldType))
                    {
                        fields.Add(f);
                    }
                }
            }
            return cache[type] = fields.ToArray();
        }

        // Unity never leaves a saved field null: strings become "", lists and arrays empty, [Serializable]
        // class values new instances (recursively); UnityEngine.Object references stay null.
        internal static void FillNulls(object target) => FillNulls(target, 0);

        private static void FillNulls(object target, int depth)
        {
            foreach (FieldInfo f in Of(target.GetType()))
            {
                Type t = f.FieldType;
                if (t.IsValueType || typeof(UnityEngine.Object).IsAssignableFrom(t))
                {
                    continue;
                }
                object value = f.GetValue(target);
                if (value == null)
                {
                    value = t == typeof(string) ? ""
                        : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0)
                        : IsList(t) ? Activator.CreateInstance(t)
                        : depth < MaxDepth ? New(t) : null;
                    f.SetValue(target, value);
                }
                if (value is IList list)
                {
                    foreach (object item in list)
                    {
                        if (item != null && !(item is string) && !(item is UnityEngine.Object) && !item.GetType().IsValueType && depth < MaxDepth)
                        {
                            FillNulls(item, depth + 1);
                        }
                    }
                }
                else if (value != null && !(value is string) && depth < MaxDepth)
                {
                    FillNulls(value, depth + 1);
                }
            }
        }

        internal static object New(Type type)
        {
            return type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
        }

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        private static bool CanSave(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && CanSaveItem(t.GetElementType());
            }
            return IsList(t) ? CanSaveItem(t.GetGenericArguments()[0]) : CanSaveItem(t);
        }

        private static bool CanSaveItem(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(t))
            {
                return true;
            }
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsArray && !t.ContainsGenericParameters
                && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
        }
    }
}
