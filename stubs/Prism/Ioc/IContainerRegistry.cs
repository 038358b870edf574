// Stands in for Prism: registering types with the container.
using System;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance, string name = null);

        IContainerRegistry RegisterSingleton(Type from, Type to, string name = null);

        IContainerRegistry Register(Type from, Type to, string name = null);

        bool IsRegistered(Type type, string name = null);
    }
}
