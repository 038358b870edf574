/*
 * Platform contract for keyed secure string storage; Remove reports a bool result.
 */
using System.Threading.Tasks;

namespace Garmedor.Xamarin.DeviceServices 
{
    public interface ISecureStorageService
    {
        bool Remove(string key);
        Task SetAsync(string key, string value);
        Task<string> GetAsync(string key);
    }
}
