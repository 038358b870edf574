/*
 * Platform contract for opening a URI string as an awaitable task.
 */
using System.Threading.Tasks;

namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IHyperlinkService
    {
        Task OpenUri(string uri);
    }
}
