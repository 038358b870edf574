using Garmedor.Xamarin.DeviceServices;

using Android.Widget;

namespace Garmedor.Acmp.App.Android
{
    public class ToastService : IToastService
    {
        public void Show(string message)
        {
            Toast.MakeText(global::Android.App.Application.Context, message, ToastLength.Short)!.Show();
        }
    }
}
