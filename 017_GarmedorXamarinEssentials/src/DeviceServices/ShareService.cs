using System.Threading.Tasks;
using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// Hands a file, a text or a link to the device's share dialog, titled with the given text.
    /// </summary>
    public class ShareService : IShareService
    {
        public Task ShareFileAsync(string shareDialogText, string filePath)
        {
            return Share.RequestAsync(new ShareFileRequest { Title = shareDialogText, File = new ShareFile(filePath) });
        }

        public Task ShareTextAsync(string shareDialogText, string text)
        {
            return Share.RequestAsync(new ShareTextRequest { Title = shareDialogText, Text = text });
        }

        public Task ShareUriAsync(string shareDialogText, string uri)
        {
            return Share.RequestAsync(new ShareTextRequest { Title = shareDialogText, Uri = uri });
        }
    }
}
