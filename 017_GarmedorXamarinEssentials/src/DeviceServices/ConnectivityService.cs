using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    public class ConnectivityService : IConnectivityService
    {
        /// <summary>
        /// True only with internet access; a local-only or constrained network counts as none.
        /// </summary>
        public bool HasNetwork() => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
