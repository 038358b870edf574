/*
 * Platform contract for checking and performing biometric user authentication.
 */
using System.Threading.Tasks;

namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IBiometricsService
    {
        bool IsBiometricAvailable();
        Task<bool> AuthenticateUserAsync();
    }
}
