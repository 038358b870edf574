// Stands in for the Android project's device services (002 HardwareNavigationService, OrientationService,
// DeviceSecurityService, ImageConversionService, ToastService, StatusBarService): each prints what the phone
// would do.
using System;
using System.Drawing;
using System.IO;
using Garmedor.Acmp.App.Services;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Events;

namespace Host
{
    public class HardwareNavigationService : IHardwareNavigation
    {
        public event EventHandler<HardwareBackButtonPressedArgs> OnHardwareBackButtonPressed;

        public void CallOnHardwareBackButtonPressed(object sender, HardwareBackButtonPressedArgs args) => OnHardwareBackButtonPressed?.Invoke(sender, args);
    }

    public class OrientationService : IOrientationService
    {
        public void RotateToLandscape() => Console.WriteLine("[device] turns to landscape");

        public void RotateToPortrait() => Console.WriteLine("[device] turns to portrait");

        public void UnlockRotation() => Console.WriteLine("[device] may turn freely");
    }

    public class DeviceSecurityService : IDeviceSecurityService
    {
        /// <summary>The phone stood in for has a screen lock.</summary>
        public bool HasPasscodeSet() => true;

        public void OpenSecuritySettingsPage() => Console.WriteLine("[device] opens the security settings");
    }

    public class ImageConversionService : IImageConversionService
    {
        /// <summary>As on Android: no HEIC conversion.</summary>
        public Stream LoadHeicAsJpeg(string source) => throw new NotImplementedException();
    }

    public class ToastService : IToastService
    {
        public void Show(string message) => Console.WriteLine("[toast] " + message);
    }

    public class StatusBarService : IStatusBarService
    {
        public void SetColor(Color color) => Console.WriteLine($"[device] status bar colour #{color.R:X2}{color.G:X2}{color.B:X2}");
    }
}
