/*
 * Platform contract for sharing a file path, text or URI, each with text for the share dialog.
 */
using System.Threading.Tasks;

namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IShareService
    {
        Task ShareFileAsync(string shareDialogText, string filePath);
        Task ShareTextAsync(string shareDialogText, string text);
        Task ShareUriAsync(string shareDialogText, string uri);
    }
}
