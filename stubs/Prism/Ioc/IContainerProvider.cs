// Stands in for Prism: resolving types from the container.
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        object Resolve(Type type, string name);

        /// <summary>Resolves <paramref name="type"/>, giving each listed type's dependants the instance listed.</summary>
        object Resolve(Type type, params (Type Type, object Instance)[] parameters);
    }
}
