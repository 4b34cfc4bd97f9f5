/*
 * Extension methods that return a component of a given type from a GameObject, adding one first
 * when none is found.
 */
using System;
using UnityEngine;

namespace Game.Utils
{
    public static class GameObjectUtils 
    {
        public static T GetOrAddComponent<T>(this GameObject go) where T : Component
        {
            var result = go.GetComponent<T>();
            if (result == null)
            {
                result = go.AddComponent<T>();
            }

            return result;
        }
        
        public static T GetOrAddComponent<T>(this GameObject go, Type componentType) where T : Component
        {
            // Both lookups are cast with as. If componentType is not a T, the method returns null,
            // even though the add step may have attached a component.
            var result = go.GetComponent(componentType) as T;
            if (result == null)
            {
                result = go.AddComponent(componentType) as T;
            }

            return result;
        }
    }
}
