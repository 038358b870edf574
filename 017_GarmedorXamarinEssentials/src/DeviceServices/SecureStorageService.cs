using System.Threading.Tasks;
using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// Secrets (e.g. passwords) in the device's secure storage.
    /// </summary>
    public class SecureStorageService : ISecureStorageService
    {
        public bool Remove(string key) => SecureStorage.Remove(key);

        public Task SetAsync(string key, string value) => SecureStorage.SetAsync(key, value);

        public Task<string> GetAsync(string key) => SecureStorage.GetAsync(key);
    }
}
