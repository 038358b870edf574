using System.Threading.Tasks;

namespace Garmedor.Xamarin.DeviceServices
{
    /// <summary>
    /// The location arrives as four separate strings rather than one formatted address line.
    /// </summary>
    public interface IMapService
    {
        /// <summary>
        /// Show a location in the app, showing the map
        /// </summary>
        Task ShowInAppAsync(string address, string zipcode, string city, string country);
    }
}
