using Garmedor.Acmp.App.Services;
using Garmedor.Xamarin.DeviceServices;

using Android.App;

using Prism;
using Prism.Ioc;

namespace Garmedor.Acmp.App.Android
{
    /// <summary>
    /// Registers the Android services, after Prism's own types and before the app's. The services
    /// that need a context get the activity at construction.
    /// </summary>
    public class AndroidInitializer : IPlatformInitializer
    {
        private readonly Activity activity;

        public AndroidInitializer(Activity activity)
        {
            this.activity = activity;
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // One instance: OnBackPressed raises its event, view models subscribe to the same one.
            containerRegistry.RegisterSingleton<IHardwareNavigation, HardwareNavigationService>();
            containerRegistry.RegisterSingleton<IOrientationService, OrientationService>();
            containerRegistry.RegisterInstance<IDeviceSecurityService>(new DeviceSecurityService(this.activity));
            containerRegistry.RegisterSingleton<IImageConversionService, ImageConversionService>();
            containerRegistry.RegisterSingleton<IToastService, ToastService>();
            containerRegistry.RegisterSingleton<IStatusBarService, StatusBarService>();
        }
    }
}
