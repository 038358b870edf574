using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// Opens a web page in the device's browser without waiting for it.
    /// </summary>
    public class BrowserService : IBrowserService
    {
        public void Open(string url)
        {
            _ = Browser.OpenAsync(url);
        }
    }
}
