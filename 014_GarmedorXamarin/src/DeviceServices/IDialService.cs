/*
 * Platform contract for opening the phone dialer with a number.
 */
namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IDialService
    {
        void Open(string phoneNumber);
    }
}
