/*
 * Returns a file's size in bytes. On iOS it opens a read stream and takes its Length. On Android
 * it reads FileInfo.Length for FullPath. Any other platform throws PlatformNotSupportedException.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Extensions
{
    public static class FileExtensions
    {
        public static async Task<long> GetSizeAsync(this FileBase file)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                // ConfigureAwait(false) means the code after the await does not need to resume on
                // the caller's context.
                using (var stream = await file.OpenReadAsync().ConfigureAwait(false))
                {
                    return stream.Length;
                }
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                // This branch relies on FullPath being a readable filesystem path. A missing file
                // makes the Length property throw FileNotFoundException.
                FileInfo info = new FileInfo(file.FullPath);

                return info.Length;
            }
            else
            {
                throw new PlatformNotSupportedException("Platform not implemented");
            }
        }
    }
}
