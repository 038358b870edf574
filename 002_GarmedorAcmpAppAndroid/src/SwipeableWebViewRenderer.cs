/*
 * Renders SwipeableWebView as an Android WebView whose touch events go to a SwipeOnTouchListener
 * and whose requests go through CustomWebViewClient, so attachment images load here too.
 */
using Garmedor.Acmp.App.Controls;

using Android.Content;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SwipeableWebView), typeof(Garmedor.Acmp.App.Android.SwipeableWebViewRenderer))]

namespace Garmedor.Acmp.App.Android
{
    public class SwipeableWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SwipeableWebViewRenderer"/>.
        /// </summary>
        /// <param name="context">A context to pass to the inherited constructor.</param>
        public SwipeableWebViewRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc/>
        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            // Skipped when the element is detached, because NewElement is then null.
            if (e.NewElement is SwipeableWebView swipeableWebView)
            {
                this.Control.SetOnTouchListener(new SwipeOnTouchListener(this.Context, swipeableWebView));
            }

            return;
        }

        /// <summary>
        /// Passing this renderer lets the client read the element's Source when it serves
        /// attachment requests.
        /// </summary>
        protected override global::Android.Webkit.WebViewClient GetWebViewClient() => new CustomWebViewClient(this);
    }
}
