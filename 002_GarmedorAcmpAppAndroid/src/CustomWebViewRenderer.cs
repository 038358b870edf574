using Android.Content;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(WebView), typeof(Garmedor.Acmp.App.Android.CustomWebViewRenderer))]

namespace Garmedor.Acmp.App.Android
{
    public class CustomWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CustomWebViewRenderer"/>.
        /// </summary>
        /// <param name="context">A context to pass to the inherited constructor.</param>
        public CustomWebViewRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc/>
        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Adds 26 percentage points to the current text zoom, so the default 100 becomes
                // 126. It runs only when a new element is attached.
                Control.Settings.TextZoom += 26;
            }

            return;
        }

        protected override global::Android.Webkit.WebViewClient GetWebViewClient() => new CustomWebViewClient(this);
    }
}
