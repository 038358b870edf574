using System.Threading.Tasks;
using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// Shows an address in the device's map app.
    /// </summary>
    public class MapService : IMapService
    {
        public Task ShowInAppAsync(string address, string zipcode, string city, string country)
        {
            return Map.OpenAsync(new Placemark { Thoroughfare = address, PostalCode = zipcode, Locality = city, CountryName = country });
        }
    }
}
