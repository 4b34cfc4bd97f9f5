// Stand-in for the TypeReferences package (ClassTypeReference, ClassExtendsAttribute), not available here. In data,
// a ClassTypeReference is {"classRef": "<full type name>"}.
using System;
using UnityEngine;

namespace TypeReferences
{
    [Serializable]
    public class ClassTypeReference
    {
        [SerializeField] private string classRef;
        [NonSerialized] private Type type;

        public Type Type => type ??= string.IsNullOrEmpty(classRef) ? null : Resources.FindType(classRef);
    }

    public class ClassExtendsAttribute : Attribute
    {
        public ClassExtendsAttribute(Type baseType)
        {
        }
    }
}
