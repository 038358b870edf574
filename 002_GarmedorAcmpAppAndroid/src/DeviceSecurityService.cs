/*
 * Tells whether the device has a secure lock screen and opens the system security settings page
 * through the injected context.
 */
using Garmedor.Xamarin.DeviceServices;

using Android.App;
using Android.Content;
using Android.OS;

using Xamarin.Essentials;

namespace Garmedor.Acmp.App.Android
{
    public class DeviceSecurityService : IDeviceSecurityService
    {
        private readonly Context context;

        public DeviceSecurityService(Context context)
        {
            this.context = context;
        }

        public void OpenSecuritySettingsPage()
        {
            this.context.StartActivity(new Intent(global::Android.Provider.Settings.ActionSecuritySettings));
        }

        /// <inheritdoc/>
        public bool HasPasscodeSet()
        {
            // KeyguardManager.IsDeviceSecure exists from API level 23, so on older versions this
            // reports false without checking.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return false;
            }

            return ((KeyguardManager)global::Android.App.Application.Context.GetSystemService(Context.KeyguardService)!).IsDeviceSecure;
        }
    }
}
