// Stand-in for UnityEngine's ScriptableObject (Unity engine, not available here): data objects made by
// CreateInstance (field initializers run, no messages).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)StandIn.SerializedFields.New(type);
            so.name = "";
            return so;
        }
    }
}
