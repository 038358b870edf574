// Stands in for the Android project's AndroidInitializer (002 AndroidInitializer.cs): the platform's services,
// registered after Prism's own types and before the app's.
using Garmedor.Acmp.App.Services;
using Garmedor.Xamarin.DeviceServices;
using Prism;
using Prism.Ioc;

namespace Host
{
    public class HostInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // One instance: the back key raises its event, view models subscribe to the same one.
            containerRegistry.RegisterSingleton<IHardwareNavigation, HardwareNavigationService>();
            containerRegistry.RegisterSingleton<IOrientationService, OrientationService>();
            containerRegistry.RegisterSingleton<IDeviceSecurityService, DeviceSecurityService>();
            containerRegistry.RegisterSingleton<IImageConversionService, ImageConversionService>();
            containerRegistry.RegisterSingleton<IToastService, ToastService>();
            containerRegistry.RegisterSingleton<IStatusBarService, StatusBarService>();
        }
    }
}
