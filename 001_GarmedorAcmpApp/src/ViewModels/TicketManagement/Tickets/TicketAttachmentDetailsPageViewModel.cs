/*
 * Details page for one ticket attachment. Open and Share delegate to TicketAttachmentHelper with
 * the current Item. A DownloadProgressViewModel gets delegates for downloading with progress,
 * checking for a local copy, and a third value. OnDetailsLoaded sets the title and refreshes the
 * download state. Leaving the page cancels any running download.
 */
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class TicketAttachmentDetailsPageViewModel : DetailsViewModel<TicketAttachmentInfo, TicketAttachment>
    {
        public ICommand OpenCommand { get; }
        public ICommand ShareCommand { get; }

        public DownloadProgressViewModel DownloadViewModel { get; }

        public TicketAttachmentDetailsPageViewModel(
            INavigationService navigationService,
            DetailsViewModelOptions<TicketAttachmentInfo, TicketAttachment> options) :
            base(navigationService, options)
        {
            OpenCommand = new DelegateCommand(async () =>
            {
                // ConfigureAwait(false) lets whatever follows the await resume off the UI context;
                // nothing runs after it here.
                await TicketAttachmentHelper.OpenAttachmentAsync(AcmpService, Item).ConfigureAwait(false);
            });
            
            ShareCommand = new DelegateCommand(async () =>
            {
                await TicketAttachmentHelper.ShareAttachmentAsync(AcmpService, Item).ConfigureAwait(false);
            });

            // The download delegate keeps only the progress value from the helper's two-argument
            // callback. The local-existence delegate returns a tuple whose second element is null.
            // The last delegate always returns null.
            DownloadViewModel = new DownloadProgressViewModel(
                UserDialogs,
                AcmpService,
                ActivityState,
                (token, callback) =>
                    TicketAttachmentHelper.DownloadAttachmentAsync(
                        AcmpService,
                        Logger,
                        Item,
                        token,
                        (_, p) => callback(p)),
                () => (TicketAttachmentHelper.ExistsLocally(AcmpService, Item), null),
                () => null);
        }

        protected override bool CanDeleteItemCommand()
        {
            // Deleting is offered only when CommandVersionService reports the
            // DeleteTicketAttachments command at version 1.
            return CommandVersionService.ContainsCommands((AcmpCommands.DeleteTicketAttachments, 1));
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Cancels before the base navigation handling, so a download does not keep running
            // after the page is left.
            DownloadViewModel.CancelDownload();

            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Overridden as empty, so nothing is added to the dashboard for attachment details.
        /// </summary>
        protected override void AddToDashboard()
        {
            //NOP
        }
        protected override System.Threading.Tasks.Task OnDetailsLoaded()
        {
            // Title is null when no item is loaded.
            Title = Item?.Name;

            // Refreshes the download view once Item is available, because its delegates read Item
            // when they are called.
            DownloadViewModel.Update();

            return base.OnDetailsLoaded();
        }
    }
}
