using System.Threading.Tasks;
using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// Opens a link (web, mail, phone, ...) with the app the device has for its scheme.
    /// </summary>
    public class HyperlinkService : IHyperlinkService
    {
        public Task OpenUri(string uri) => Launcher.OpenAsync(uri);
    }
}
