using Garmedor.Acmp.App.Controls;

using Android.Content;
using Android.Views;

using Xamarin.Forms.Platform.Android;

namespace Garmedor.Acmp.App.Android
{
    public partial class SwipeOnTouchListener
    {
        /// <summary>
        /// Flings on the view go to a GestureListener for the web view, which measures them in
        /// device-independent units.
        /// </summary>
        public SwipeOnTouchListener(Context? context, SwipeableWebView webView)
        {
            this.gestureDetector = new GestureDetector(context, new GestureListener(webView, pixels => context.FromPixels(pixels)));
        }
    }
}
