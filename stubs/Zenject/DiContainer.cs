// Stand-in for Zenject's DiContainer, its bind chain and [Inject] (Zenject/Extenject, not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject
{
    /// <summary>
    /// This stub's attribute carries no Id or Optional settings, unlike Zenject's, so every marked
    /// member is resolved by its type alone and a missing binding throws.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Constructor)]
    public class InjectAttribute : Attribute
    {
    }

    public class DiContainer
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly DiContainer parent;
        private readonly Dictionary<Type, List<ConcreteBinder>> bindings = new Dictionary<Type, List<ConcreteBinder>>();
        private readonly Dictionary<Type, object> singles = new Dictionary<Type, object>();
        private readonly HashSet<Type> building = new HashSet<Type>();
        internal readonly List<ConcreteBinder> nonLazy = new List<ConcreteBinder>();
        internal readonly List<Action> disposers = new List<Action>();

        public DiContainer(DiContainer parent = null)
        {
            this.parent = parent;
        }

        public ConcreteBinder Bind<T>()
        {
            return Bind(typeof(T), typeof(T));
        }

        public ConcreteBinder BindInterfacesAndSelfTo<T>()
        {
            return Bind(typeof(T), typeof(T).GetInterfaces().Append(typeof(T)).ToArray());
        }

        private ConcreteBinder Bind(Type concrete, params Type[] contracts)
        {
            var binder = new ConcreteBinder(this, concrete);
            foreach (Type contract in contracts)
            {
                if (!bindings.TryGetValue(contract, out var list))
                {
                    bindings[contract] = list = new List<ConcreteBinder>();
                }
                list.Add(binder);
            }
            return binder;
        }

        public bool HasBinding<T>()
        {
            return Find(typeof(T)) != null;
        }

        private ConcreteBinder Find(Type contract)
        {
            if (bindings.TryGetValue(contract, out var list))
            {
                if (list.Count > 1)
                {
                    throw new InvalidOperationException($"Zenject: found multiple bindings for '{contract}' where one was expected");
                }
                return list[0];
            }
            return parent?.Find(contract);
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type contract)
        {
            if (contract == typeof(DiContainer))
            {
                return this;
            }
            ConcreteBinder binder = Find(contract) ?? throw new InvalidOperationException($"Zenject: unable to resolve '{contract}'");
            return binder.Get();
        }

        internal object GetSingle(Type concrete)
        {
            if (!singles.TryGetValue(concrete, out object instance))
            {
                singles[concrete] = instance = Create(concrete);
            }
            return instance;
        }

        internal object Create(Type type)
        {
            if (!building.Add(type))
            {
                throw new InvalidOperationException($"Zenject: circular dependency on '{type}'");
            }
            try
            {
                ConstructorInfo[] ctors = type.GetConstructors();
                ConstructorInfo ctor = ctors.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute)))
                    ?? ctors.OrderByDescending(c => c.GetParameters().Length).First();
                object instance = ctor.Invoke(ctor.GetParameters().Select(Argument).ToArray());
                Inject(instance);
                return instance;
            }
            finally
            {
                building.Remove(type);
            }
        }

        // A parameter with a default value takes it when nothing is bound for its type.
        private object Argument(ParameterInfo p)
        {
            return p.HasDefaultValue && Find(p.ParameterType) == null ? p.DefaultValue : Resolve(p.ParameterType);
        }

        public void Inject(object instance)
        {
            var types = new List<Type>();
            for (Type t = instance.GetType(); t != null; t = t.BaseType)
            {
                types.Insert(0, t);
            }
            foreach (Type t in types)
            {
                foreach (FieldInfo f in t.GetFields(Members).Where(f => f.IsDefined(typeof(InjectAttribute))))
                {
                    f.SetValue(instance, Resolve(f.FieldType));
                }
                foreach (PropertyInfo p in t.GetProperties(Members).Where(p => p.IsDefined(typeof(InjectAttribute))))
                {
                    p.SetValue(instance, Resolve(p.PropertyType));
                }
                foreach (MethodInfo m in t.GetMethods(Members).Where(m => m.IsDefined(typeof(InjectAttribute))))
                {
                    m.Invoke(instance, m.GetParameters().Select(x => Resolve(x.ParameterType)).ToArray());
                }
            }
        }

        public void ResolveRoots()
        {
            var roots = nonLazy.ToList();
            nonLazy.Clear();
            roots.ForEach(b => b.Get());
        }

        internal void Dispose()
        {
            disposers.ForEach(d => d());
            disposers.Clear();
        }
    }

    public class ConcreteBinder
    {
        private readonly DiContainer container;
        private Type concrete;
        private object instance;
        private bool single;

        internal ConcreteBinder(DiContainer container, Type concrete)
        {
            this.container = container;
            this.concrete = concrete;
        }

        /// <summary>
        /// Nothing here checks that TConcrete can stand for the bound contract; Zenject's
        /// To&lt;TConcrete&gt; has a generic constraint that requires it.
        /// </summary>
        public ConcreteBinder To<TConcrete>()
        {
            concrete = typeof(TConcrete);
            return this;
        }

        public ConcreteBinder FromInstance(object value)
        {
            instance = value;
            return this;
        }

        public ConcreteBinder AsSingle()
        {
            single = true;
            return this;
        }

        public void NonLazy()
        {
            container.nonLazy.Add(this);
        }

        internal object Get()
        {
            return instance ?? (single ? container.GetSingle(concrete) : container.Create(concrete));
        }
    }
}
