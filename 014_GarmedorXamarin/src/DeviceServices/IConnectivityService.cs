/*
 * Platform contract reporting whether a network connection is available.
 */
namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IConnectivityService
    {
        bool HasNetwork();
    }
}
