// Stand-in for Zenject's signals: SignalBus, SignalBusInstaller, DeclareSignal and BindSignal (Zenject/Extenject, not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
    public class SignalBus
    {
        private class Declaration
        {
            public bool optional;
            public readonly List<KeyValuePair<Delegate, Action<object>>> subscriptions = new List<KeyValuePair<Delegate, Action<object>>>();
        }

        private readonly Dictionary<Type, Declaration> declarations = new Dictionary<Type, Declaration>();

        internal DeclareSignalBinder Declare(Type type)
        {
            var declaration = new Declaration();
            declarations.Add(type, declaration);
            return new DeclareSignalBinder(() => declaration.optional = true);
        }

        private Declaration Get(Type type)
        {
            return declarations.TryGetValue(type, out Declaration declaration)
                ? declaration
                : throw new InvalidOperationException($"Zenject: signal '{type.Name}' was not declared");
        }

        public void Fire<TSignal>(TSignal signal)
        {
            Declaration declaration = Get(typeof(TSignal));
            if (declaration.subscriptions.Count == 0 && !declaration.optional)
            {
                Debug.LogWarning($"Fired signal '{typeof(TSignal).Name}' but no subscriptions found");
            }
            foreach (var subscription in declaration.subscriptions.ToArray())
            {
                subscription.Value(signal);
            }
        }

        public void Subscribe<TSignal>(Action<TSignal> callback)
        {
            var subscriptions = Get(typeof(TSignal)).subscriptions;
            if (subscriptions.Exists(s => s.Key.Equals(callback)))
            {
                throw new InvalidOperationException($"Zenject: already subscribed to '{typeof(TSignal).Name}' with this callback");
            }
            subscriptions.Add(new KeyValuePair<Delegate, Action<object>>(callback, s => callback((TSignal)s)));
        }

        public void Unsubscribe<TSignal>(Action<TSignal> callback)
        {
            var subscriptions = Get(typeof(TSignal)).subscriptions;
            int index = subscriptions.FindIndex(s => s.Key.Equals(callback));
            if (index < 0)
            {
                throw new InvalidOperationException($"Zenject: unsubscribed from '{typeof(TSignal).Name}' without a matching subscribe");
            }
            subscriptions.RemoveAt(index);
        }
    }

    public static class SignalBusInstaller
    {
        public static void Install(DiContainer container)
        {
            container.Bind<SignalBus>().AsSingle();
        }
    }

    public class DeclareSignalBinder
    {
        private readonly Action makeOptional;

        internal DeclareSignalBinder(Action makeOptional)
        {
            this.makeOptional = makeOptional;
        }

        public void OptionalSubscriber()
        {
            makeOptional();
        }
    }

    public class BindSignalToBinder<TSignal>
    {
        private readonly DiContainer container;

        internal BindSignalToBinder(DiContainer container)
        {
            this.container = container;
        }

        public void ToMethod(Action<TSignal> handler)
        {
            Subscribe(handler);
        }

        public BindSignalFromBinder ToMethod<TObject>(Func<TObject, Action> methodGetter)
        {
            Subscribe(_ => methodGetter(container.Resolve<TObject>())());
            return new BindSignalFromBinder();
        }

        private void Subscribe(Action<TSignal> handler)
        {
            var bus = container.Resolve<SignalBus>();
            bus.Subscribe(handler);
            container.disposers.Add(() => bus.Unsubscribe(handler));
        }
    }

    public class BindSignalFromBinder
    {
        /// <summary>
        /// FromResolve has an empty body in this stub, because ToMethod&lt;TObject&gt; already
        /// resolves the object each time the signal fires; in Zenject, FromResolve is what sets
        /// where that object comes from.
        /// </summary>
        public void FromResolve()
        {
        }
    }

    public static class SignalExtensions
    {
        public static DeclareSignalBinder DeclareSignal<TSignal>(this DiContainer container)
        {
            return container.Resolve<SignalBus>().Declare(typeof(TSignal));
        }

        public static BindSignalToBinder<TSignal> BindSignal<TSignal>(this DiContainer container)
        {
            return new BindSignalToBinder<TSignal>(container);
        }
    }
}
