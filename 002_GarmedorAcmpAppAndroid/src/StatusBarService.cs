using System.Drawing;

using Garmedor.Xamarin.DeviceServices;

using Android.OS;

namespace Garmedor.Acmp.App.Android
{
    /// <summary>
    /// Colours the status bar of the current activity's window.
    /// </summary>
    public class StatusBarService : IStatusBarService
    {
        public void SetColor(Color color)
        {
            // Window.SetStatusBarColor exists only from API 21. Older devices keep the theme's
            // status bar.
            if ((int)Build.VERSION.SdkInt < 21)
            {
                return;
            }

            global::Xamarin.Essentials.Platform.CurrentActivity.Window!.SetStatusBarColor(new global::Android.Graphics.Color(color.ToArgb()));
        }
    }
}
