// Stands in for Prism.Unity.Forms: the Prism container over a Unity container.
using System;
using System.Linq;
using Prism.Ioc;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;

namespace Prism.Unity
{
    public class UnityContainerExtension : IContainerExtension
    {
        public IUnityContainer Instance { get; }

        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
            RegisterInstance(typeof(IContainerExtension), this);
            RegisterInstance(typeof(IContainerProvider), this);
            RegisterInstance(typeof(IContainerRegistry), this);
        }

        public IContainerRegistry RegisterInstance(Type type, object instance, string name = null)
        {
            Instance.RegisterInstance(type, name, instance, new ContainerControlledLifetimeManager());
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to, string name = null)
        {
            Instance.RegisterType(from, to, name, new ContainerControlledLifetimeManager());
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name = null)
        {
            Instance.RegisterType(from, to, name);
            return this;
        }

        public bool IsRegistered(Type type, string name = null)
        {
            return Instance.IsRegistered(type, name);
        }

        public object Resolve(Type type)
        {
            return Instance.Resolve(type);
        }

        public object Resolve(Type type, string name)
        {
            return Instance.Resolve(type, name);
        }

        public object Resolve(Type type, params (Type Type, object Instance)[] parameters)
        {
            return Instance.Resolve(type, parameters.Select(p => new DependencyOverride(p.Type, p.Instance)).ToArray<ResolverOverride>());
        }
    }
}
