/*
 * Prism application base that backs dependency injection with a Unity container.
 */
using Prism;
using Prism.Ioc;
using Prism.Unity;
using Unity;

namespace Garmedor.Xamarin.Prism
{
    public abstract class PrismApplication : global::Prism.PrismApplicationBase
    {
        protected PrismApplication()
        {
        }

        protected PrismApplication(IPlatformInitializer platformInitializer) : base(platformInitializer)
        {

        }

        protected override IContainerExtension CreateContainerExtension()
        {
            // The ForceActivation extension is added to a brand-new container before Prism's
            // wrapper receives it, so it is present before any registration is made.
            return new UnityContainerExtension(new UnityContainer().AddExtension(new ForceActivation()));
        }
    }
}
