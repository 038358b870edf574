/*
 * Reads a HEIC image from the given source and returns it as a JPEG stream.
 */
using System.IO;

namespace Garmedor.Acmp.App.Services
{
    public interface IImageConversionService
    {
        Stream LoadHeicAsJpeg(string source);
    }
}
