// Stands in for Prism: the platform's own registrations, made after Prism's and before the app's.
using Prism.Ioc;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}
