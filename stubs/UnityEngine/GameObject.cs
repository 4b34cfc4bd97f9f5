// Stand-in for UnityEngine's GameObject (Unity engine, not available here): components, active state and
// the scene it belongs to.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal SceneData sceneData;
        private Transform transformField;

        public int layer;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, SceneData.ForNewObject())
        {
        }

        public GameObject(string name, params Type[] components) : this(name, SceneData.ForNewObject())
        {
            using (Engine.Hold())
            {
                foreach (Type t in components)
                {
                    AddComponent(t);
                }
            }
            Engine.ObjectAdded(this);
        }

        internal GameObject(string name, SceneData scene)
        {
            this.name = name;
            sceneData = scene;
            scene?.objects.Add(this);
            Attach(new Transform());
        }

        public Transform transform => transformField;

        public GameObject gameObject => this;

        public bool activeSelf => activeSelfField;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformField; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelfField)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfField)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was != activeInHierarchy && Engine.IsLive(this))
            {
                if (value)
                {
                    Engine.Activate(this);
                }
                else
                {
                    Engine.Deactivate(this);
                }
            }
        }

        internal void Attach(Component c)
        {
            c.gameObjectField = this;
            if (c is Transform t)
            {
                if (transformField != null)
                {
                    t.ReplaceOf(transformField);
                    components[components.IndexOf(transformField)] = t;
                }
                else
                {
                    components.Add(t);
                }
                transformField = t;
                return;
            }
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Only the first type of each RequireComponent is added here; Unity adds all three
                // types it can name.
                if (r.m_Type0 != null && GetComponent(r.m_Type0) == null)
                {
                    AddComponent(r.m_Type0);
                }
            }
            if (typeof(Transform).IsAssignableFrom(type) && transformField != null && type.IsInstanceOfType(transformField))
            {
                return transformField;
            }
            var c = (Component)SerializedFields.New(type);
            // As Unity's serializer, a new component's saved fields start filled, never null.
            SerializedFields.FillNulls(c);
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transformField.children)
            {
                Collect(child.gameObject, found, includeInactive);
            }
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = transformField; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    foreach (Component c in t.gameObject.components)
                    {
                        if (c is T found)
                        {
                            return found;
                        }
                    }
                }
            }
            return default;
        }
    }
}
