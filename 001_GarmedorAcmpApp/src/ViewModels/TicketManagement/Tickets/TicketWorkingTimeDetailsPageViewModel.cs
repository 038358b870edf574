/*
 * Shows one working-time entry of a ticket with its duration in minutes. Edit and delete commands
 * work only while the parent ticket is open. The parent arrives as the "Parent" navigation
 * parameter; OnNavigatedTo stores it, derives isTicketClosed from its state and re-raises
 * CanExecuteChanged, because the edit command only observes ActivityState.IsIdle. Both edit and
 * delete wrap the entry with the ticket id in a TicketWorkingTimeWrapper. The server must support
 * GetTicketWorkingTime at version 1, or the page goes back.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets;

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Logging;
using Prism.Commands;
using Prism.Navigation;

public class TicketWorkingTimeDetailsPageViewModel : DetailsViewModel<TicketWorkingTime, TicketWorkingTime>
{
    /// <summary>
    /// Set only from the "Parent" parameter; it stays null if none arrives, which counts as a
    /// closed ticket.
    /// </summary>
    private Ticket? ticket;

    public TicketWorkingTimeDetailsPageViewModel(
        INavigationService navigationService,
        DetailsViewModelOptions<TicketWorkingTime, TicketWorkingTime> options)
        : base(navigationService, options)
    {
        Title = TextResources.WorkingTime;
        ShowContactCommand = CreateNavigationCommandWithNullableId(NavigationConsts.Pages.Contact.Details, null);
        // Edit needs a loaded item, an open ticket and an idle activity state; because
        // isTicketClosed is true whenever ticket is null, this.ticket.Id is only reached with a
        // ticket set.
        EditItemCommand = new DelegateCommand(
            async () => await NavigateAsync(NavigationConsts.Pages.TicketManagement.NewWorkingTimes, (nameof(Item), new TicketWorkingTimeWrapper
            {
                TicketID = this.ticket.Id,
                WorkingTime = Item
            })), () => Item is not null && !this.isTicketClosed && this.ActivityState.IsIdle)
            .ObservesProperty(() => this.ActivityState.IsIdle);
    }

    public ICommand ShowContactCommand { get; }

    public DelegateCommand EditItemCommand { get; }

    /// <summary>
    /// Whole minutes between StartDate and EndDate, or 0 when either is missing. For example, 09:00
    /// to 10:30:40 is 90.67 minutes, which the cast truncates to 90. An end before the start gives
    /// a negative value.
    /// </summary>
    public int Duration
    {
        get
        {
            var endDate = this.Item?.EndDate;
            var startDate = this.Item?.StartDate;
            TimeSpan? duration = endDate - startDate;
            return (int)(duration?.TotalMinutes ?? 0);
        }
    }

    /// <summary>
    /// Starts true, so edit and delete stay disabled until OnNavigatedTo has seen an open parent
    /// ticket.
    /// </summary>
    private bool isTicketClosed = true;

    /// <inheritdoc/>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);
        if (!this.CommandVersionService.ContainsCommands((AcmpCommands.GetTicketWorkingTime, 1)))
        {
            this.ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
            await this.NavigationService.GoBackAsync();
        }

        if (parameters.TryGetValue<Ticket>("Parent", out var t))
        {
            // A "Parent" key with a null value shows MissingParent and navigates back.
            if (t == null)
            {
                this.ShowDialog(TextResources.MissingParent, TextResources.Error);
                await this.NavigationService.GoBackAsync();
            }

            this.ticket = t;
        }

        // A ticket whose State.Id equals TicketClosedId, or no ticket at all, makes the entry
        // read-only.
        this.isTicketClosed = this.ticket is null || this.ticket.State?.Id == TicketStatus.TicketClosedId;
        this.DeleteItemCommand?.RaiseCanExecuteChanged();
        this.EditItemCommand?.RaiseCanExecuteChanged();
        this.RaisePropertyChanged(nameof(this.OnNavigatedTo));
    }

    /// <inheritdoc/>
    protected override bool CanDeleteItemCommand()
    {
        return !this.isTicketClosed;
    }

    /// <inheritdoc/>
    protected override async Task ExecuteDeleteItemCommand()
    {
        using (Logger.TrackMethod(LogEntryLevel.Debug))
        using (this.ActivityState.BusyBlock())
        {
            // Unlike the cost page, the right is checked before the user is asked to confirm.
            if (!this.RightGuard.Check(RightIds.DeleteRights[typeof(TicketWorkingTime)]))
            {
                this.ShowDialog(TextResources.NoRight);
                return;
            }

            if (await ShouldDelete())
            {
                // The store is keyed by the wrapper, so the ticket id travels with the entry being
                // deleted.
                var errorCode = await this.DataStoreProvider.GetDataStore<TicketWorkingTimeWrapper, IDeleteableDataStore<TicketWorkingTimeWrapper>>(DataStoreVersion).DeleteItems(new TicketWorkingTimeWrapper { WorkingTime = Item, TicketID = this.ticket.Id });
                if (errorCode.IsSuccessful)
                {
                    AfterDelete();
                    await NavigationService.GoBackAsync((NavigationConsts.Parameters.DeletedItem, ErrorCode.Ok));
                }
                else
                {
                    this.ShowDialog(errorCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                }
            }
        }
    }

    /// <inheritdoc/>
    protected override async Task OnDetailsLoaded()
    {
        await base.OnDetailsLoaded();
        // Duration has no backing field, so bindings must be told it changed once Item is loaded.
        this.RaisePropertyChanged(nameof(this.Duration));
    }

    protected override void AddToDashboard()
    {
    }
}
