using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    public class VibrationService : IVibrationService
    {
        public void Vibrate() => Vibration.Vibrate();
    }
}
