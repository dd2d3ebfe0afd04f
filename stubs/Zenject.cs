// Stand-in for Zenject: a container that builds one instance per binding through its constructor, and the installer base.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public class DiContainer
    {
        private readonly Dictionary<Type, Binding> _bindings = new Dictionary<Type, Binding>();

        public Binding Bind<T>() => _bindings[typeof(T)] = new Binding(this, typeof(T));
        public T Resolve<T>() => (T)Resolve(typeof(T));

        public void Inject(object p_injectable)
        {
            if (p_injectable is ScriptableObjectInstaller installer)
                installer.InjectedContainer = this;
        }

        internal object Resolve(Type p_type)
        {
            if (!_bindings.TryGetValue(p_type, out var binding))
                throw new InvalidOperationException($"Unable to resolve {p_type.Name}");
            return binding.Instance;
        }
    }

    public class Binding
    {
        private readonly DiContainer _container;
        private Type _concrete;
        private object[] _arguments = Array.Empty<object>();
        private object _instance;

        internal Binding(DiContainer p_container, Type p_contract)
        {
            _container = p_container;
            _concrete = p_contract;
        }

        internal object Instance => _instance ??= Build();

        public Binding To<TConcrete>()
        {
            _concrete = typeof(TConcrete);
            return this;
        }

        public Binding FromInstance(object p_instance)
        {
            _instance = p_instance;
            return this;
        }

        public Binding AsSingle() => this;

        public Binding WithArguments(params object[] p_arguments)
        {
            _arguments = p_arguments;
            return this;
        }

        public void NonLazy() => _ = Instance;

        private object Build()
        {
            var constructor = _concrete.GetConstructors().Single();
            var arguments = constructor.GetParameters()
                .Select(x => _arguments.FirstOrDefault(x.ParameterType.IsInstanceOfType) ?? _container.Resolve(x.ParameterType));
            return constructor.Invoke(arguments.ToArray());
        }
    }

    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        internal DiContainer InjectedContainer;

        protected DiContainer Container => InjectedContainer;

        public abstract void InstallBindings();
    }
}
