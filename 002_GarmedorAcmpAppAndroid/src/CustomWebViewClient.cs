/*
 * Serves images for acmp-hdattachment URLs inside Forms web views. ShouldInterceptRequest reads
 * the URL host as a Guid and the last path segment as a name, then returns an
 * AttachmentWebResourceResponse that asks the element's CustomHtmlWebViewSource for the image. The
 * image loads asynchronously, and the Data getter blocks until that load finishes. Any other
 * scheme, or a source that is not a CustomHtmlWebViewSource, goes to the base client.
 */
using System;
using System.IO;
using System.Threading;

using Android.Graphics.Drawables;
using Android.Util;
using Android.Webkit;

using Garmedor.Acmp.App.Controls;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using GView = Android.Views.View;

namespace Garmedor.Acmp.App.Android
{
    internal class CustomWebViewClient : FormsWebViewClient
    {
        private readonly WebViewRenderer renderer;

        /// <summary>
        /// Used when the client is rebuilt from a Java handle; renderer stays null, so attachment
        /// requests are only logged and then passed to the base client.
        /// </summary>
        protected CustomWebViewClient(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Log.Debug("AcmpApp", "Creating attachment WebViewClient from handle");
            return;
        }

        public CustomWebViewClient(WebViewRenderer renderer) : base(renderer)
        {
            this.renderer = renderer;

            return;
        }

        public override WebResourceResponse ShouldInterceptRequest(global::Android.Webkit.WebView view, IWebResourceRequest request)
        {
            if (request.Url.Scheme.Equals("acmp-hdattachment", StringComparison.OrdinalIgnoreCase))
            {
                if (renderer is not null)
                {
                    if (renderer.Element.Source is CustomHtmlWebViewSource source)
                    {
                        // Guid.Parse throws FormatException if the host is not a Guid.
                        var imageId = Guid.Parse(request.Url.Host);
                        var imageName = request.Url.LastPathSegment;

                        return new AttachmentWebResourceResponse(source, imageId, imageName);
                    }
                }
                else
                {
                    Log.Debug("AcmpApp", "WebViewClient from handle got request");
                }
            }

            return base.ShouldInterceptRequest(view, request);
        }

        public class AttachmentWebResourceResponse : WebResourceResponse
        {
            /// <summary>
            /// Starts unset and is set by the continuation in the constructor, whether or not the
            /// image loaded.
            /// </summary>
            private readonly ManualResetEventSlim resetEvent;
            private readonly CustomHtmlWebViewSource source;

            public override Stream Data
            {
                get
                {
                    // Blocks the calling thread until the image task ends; if the task failed,
                    // Data keeps the null from the constructor.
                    this.resetEvent.Wait();
                    return base.Data;
                }
                set => base.Data = value;
            }

            /// <summary>
            /// The MIME type and encoding are empty and the data is null until GetImageAsync
            /// completes.
            /// </summary>
            public AttachmentWebResourceResponse(CustomHtmlWebViewSource source, Guid id, string name) : base(string.Empty, string.Empty, null)
            {
                this.resetEvent = new ManualResetEventSlim(false);
                this.source = source;
                _ = this.source.GetImageAsync(id, name).ContinueWith(t =>
                {
                    if (t.IsCompletedSuccessfully)
                    {
                        this.Data = t.Result;
                    }

                    this.resetEvent.Set();
                });
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (disposing)
                {
                    this.resetEvent.Dispose();
                }

                return;
            }
        }
    }
}
