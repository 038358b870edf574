// Stands in for Prism: the container as both registry and provider.
namespace Prism.Ioc
{
    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
    }
}
