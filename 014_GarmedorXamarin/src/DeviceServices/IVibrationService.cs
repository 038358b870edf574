/*
 * Platform contract for triggering a single device vibration.
 */
namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IVibrationService
    {
        void Vibrate();
    }
}
