/*
 * Provides a Xamarin.Forms HTML web view source that can fetch ticket attachment images through
 * the ACMP service, and tracks how many of those fetches are running. GetImageAsync raises the
 * counter before it delegates to TicketAttachmentHelper and lowers it in a finally block. Each
 * change raises PropertyChanged, so a binding can react while images load.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Controls
{
    public class CustomHtmlWebViewSource : global::Xamarin.Forms.HtmlWebViewSource
    {
        /// <summary>
        /// Number of GetImageAsync calls in progress. Changes should go through this setter so that
        /// listeners are notified.
        /// </summary>
        public int LoadingAttachmentCount
        {
            get => this.loadingAttachmentCount;
            set
            {
                this.loadingAttachmentCount = value;
                this.OnPropertyChanged(nameof(LoadingAttachmentCount));
            }
        }

        public CustomHtmlWebViewSource(ILogger logger, IAcmpService acmpService)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.acmpService = acmpService ?? throw new ArgumentNullException(nameof(acmpService));
        }
        
        public async Task<Stream> GetImageAsync(Guid id, string name)
        {
            using (logger.TrackMethod())
            {
                try
                {
                    this.logger.LogDebug($"Loading attachment: ID={id} Name={name}");
                    // The increment happens inside the try, so the decrement in finally pairs with
                    // it. The lock stops concurrent calls from losing updates to the shared count.
                    lock (this)
                    {
                        this.LoadingAttachmentCount++;
                    }

                    // ConfigureAwait(false) means the rest of the method, including the decrement
                    // and its PropertyChanged event, can run on a thread-pool thread.
                    return await TicketAttachmentHelper.GetImageAsnyc(this.acmpService, this.logger, id, name).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    logger.LogException(ex, "Failed to download image");
                    // A failed download is logged and turned into a null stream instead of an
                    // exception.
                    return null;
                }
                finally
                {
                    lock (this)
                    {
                        this.LoadingAttachmentCount--;
                    }
                }
            }
        }

        private int loadingAttachmentCount;
        private readonly ILogger logger;
        private readonly IAcmpService acmpService;
    }
}
