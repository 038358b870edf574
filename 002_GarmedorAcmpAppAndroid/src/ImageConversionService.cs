/*
 * Declares the Android implementation of IImageConversionService with its single LoadHeicAsJpeg
 * member.
 */
using System.IO;

using Garmedor.Acmp.App.Services;

namespace Garmedor.Acmp.App.Android
{
    public class ImageConversionService : IImageConversionService
    {
        public Stream LoadHeicAsJpeg(string source)
        {
            throw new System.NotImplementedException();
        }
    }
}
