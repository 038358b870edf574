using System.Threading;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Garmedor.Xamarin.Helpers
{
    /// <summary>
    /// Draws a TintedImageSource: its Source, a file or drawable as Forms loads it, in the one
    /// colour Color.
    /// </summary>
    public class TintedImageSourceHandler : IImageSourceHandler
    {
        /// <summary>
        /// Registers the handler for TintedImageSource, after Forms.Init.
        /// </summary>
        public static void Init()
        {
            Registrar.Registered.Register(typeof(TintedImageSource), typeof(TintedImageSourceHandler));
        }

        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            var tintedImageSource = (TintedImageSource)imagesource;
            var bitmap = await new FileImageSourceHandler().LoadImageAsync(tintedImageSource.Source, context, cancelationToken);

            // A Default colour (its resource not applied yet) leaves the image as it is.
            if (tintedImageSource.Color == global::Xamarin.Forms.Color.Default)
            {
                return bitmap;
            }

            var tintedBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888!);
            var paint = new Paint();
            paint.SetColorFilter(new PorterDuffColorFilter(tintedImageSource.Color.ToAndroid(), PorterDuff.Mode.SrcIn!));
            new Canvas(tintedBitmap).DrawBitmap(bitmap, 0, 0, paint);

            return tintedBitmap;
        }
    }
}
