/*
 * Lists the attachments of one ticket and lets the user open, add or delete them. The ticket id
 * arrives as the "Id" navigation parameter and is stored before the first search, so every
 * criteria object built afterwards carries it. Adding picks files on the device and uploads them
 * for that ticket. Add and delete are offered only when the server reports the needed commands.
 * Opening an attachment first primes the detail data store with a loader for the current results,
 * then navigates.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets.DetailsMore;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using global::Xamarin.Essentials;

public class TicketDetailsAttachmentsPageViewModel : OverviewListViewModel<TicketAttachmentInfo, TicketAttachment, TicketAttachmentSearchCriteria>
{
    private readonly IDialogServiceEx dialogService;
    private readonly IImageConversionService imageConversionService;
    /// <summary>
    /// Stays default until OnNavigatedTo receives an "Id"; while it is default and no text is
    /// typed, ShouldSearch returns false.
    /// </summary>
    private Guid ticketId;

    public TicketDetailsAttachmentsPageViewModel(
        INavigationService navigationService,
        IHardwareNavigation hardwareNavigation,
        IDialogServiceEx dialogService,
        IImageConversionService imageConversionService,
        BaseListDataViewModelOptions<TicketAttachmentInfo, TicketAttachment, TicketAttachmentSearchCriteria> options)
        : base(navigationService, hardwareNavigation, options)
    {
        this.dialogService = dialogService;
        this.imageConversionService = imageConversionService;
    }

    protected override bool CanExecuteAddItemCommand()
    {
        // Add needs both server-side file transfer and SaveTicketAttachments at version 1.
        return this.AcmpService.IsFiletransferSupported() && this.CommandVersionService.ContainsCommands((AcmpCommands.SaveTicketAttachments, 1));
    }

    protected override bool CanExecuteDeleteCommand()
    {
        return this.CommandVersionService.ContainsCommands((AcmpCommands.DeleteTicketAttachments, 1));
    }

    protected override async Task OnItemTapped(TicketAttachmentInfo item)
    {
       // The detail store gets a loader that reruns LastExecutedSearch and a selector that picks
       // the attachment with the requested id; the as cast yields null when nothing matches or the
       // match is not a TicketAttachment.
       this.DataStoreProvider.GetDataStore<TicketAttachmentInfo, IDetailProxyDataStore<IEnumerable<TicketAttachmentInfo>, TicketAttachment>>(DataStoreVersion).UpdateMain(
            async () => await this.SearchHandler.Search(LastExecutedSearch),
            (attachments, id) => attachments.FirstOrDefault(a => a.Id == id) as TicketAttachment);
        await NavigateAsync(NavigationConsts.Pages.TicketManagement.AttachmentDetails, ("Details", item));
    }

    protected override async Task OnAddItem()
    {
        await base.OnAddItem();
        // PickMultipleAsync returns null when the user cancels the picker, and then nothing is
        // uploaded.
        var files = await FilePicker.PickMultipleAsync();
        if (files != null)
        {
            // Uploads the picked files against the stored ticket id, handing the helper the
            // logger, dialog and image conversion services.
            await HDAttachmentHelper.UploadWithDialog(
                Logger,
                this.AcmpService,
                this.imageConversionService,
                this.dialogService,
                this.ticketId,
                files.ToList());
        }
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);

        // Searching only starts when a Guid "Id" arrives; without it the ticket id keeps its
        // previous value.
        if (parameters.TryGetValue("Id", out Guid t))
        {
            this.ticketId = t;
            this.SearchCommand.Execute(null);
        }
    }

    protected override TicketAttachmentSearchCriteria CreateCriteria(string searchText)
    {
        return new TicketAttachmentSearchCriteria { TicketId = this.ticketId, Text = searchText };
    }

    protected override bool IsSearchCriteriaEmpty(TicketAttachmentSearchCriteria criteria)
    {
        return criteria is null ||
            (criteria.TicketId == default &&
            string.IsNullOrEmpty(criteria.Text));
    }

    protected override bool ShouldSearch(TicketAttachmentSearchCriteria searchCriteria)
    {
        // Exact negation of IsSearchCriteriaEmpty. For example, TicketId default with Text "" is
        // empty there and false here, so nothing is searched before a ticket is known.
        return searchCriteria is not null
            && (searchCriteria.TicketId != default || !string.IsNullOrEmpty(searchCriteria.Text));
    }
}
