/*
 * Shows a single ticket cost and handles editing and deleting it. On navigation it requires
 * GetCostCenter at version 1 and otherwise leaves the page. Editing hands the loaded cost to the
 * new-cost page under the "Item" key. Deleting asks for confirmation, checks the TicketCost delete
 * right and removes the item through the deleteable data store. On success it returns to the
 * previous page with a DeletedItem parameter.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets;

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
using System.Threading.Tasks;

public class TicketCostDetailsPageViewModel : DetailsViewModel<TicketCost, TicketCost>
{
    public TicketCostDetailsPageViewModel(
        INavigationService navigationService,
        DetailsViewModelOptions<TicketCost, TicketCost> options)
        : base(navigationService, options)
    {
        // nameof(Item) makes the parameter key "Item"; the cost object itself is passed, not its
        // id.
        EditItemCommand = new DelegateCommand(async () => await NavigateAsync(NavigationConsts.Pages.TicketManagement.NewCost, (nameof(Item), Item)));
    }

    public DelegateCommand EditItemCommand { get; }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);

        if (!CommandVersionService.ContainsCommands((AcmpCommands.GetCostCenter, 1)))
        {
            this.ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
            await this.NavigationService.GoBackAsync();
        }
    }

    protected override async Task ExecuteDeleteItemCommand()
    {
        await Task.CompletedTask;
        using (Logger.TrackMethod(LogEntryLevel.Debug))
        using (this.ActivityState.BusyBlock())
        {
            // Confirmation comes before the right check, so a user without the delete right first
            // confirms and then sees the NoRight dialog.
            if (await ShouldDelete())
            {
                if (!this.RightGuard.Check(RightIds.DeleteRights[typeof(TicketCost)]))
                {
                    this.ShowDialog(TextResources.NoRight);
                    return;
                }

                var errorCode = await this.DataStoreProvider.GetDataStore<TicketCost, IDeleteableDataStore<TicketCost>>(DataStoreVersion).DeleteItems(Item);
                if (errorCode.IsSuccessful)
                {
                    AfterDelete();
                    // Passes DeletedItem set to ErrorCode.Ok back to the previous page, after
                    // AfterDelete has run.
                    await NavigationService.GoBackAsync((NavigationConsts.Parameters.DeletedItem, ErrorCode.Ok));
                }
                else
                {
                    this.ShowDialog(errorCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                }
            }
        }
    }

    protected override async Task OnDetailsLoaded()
    { 
        await base.OnDetailsLoaded();
    }

    /// <summary>
    /// Left empty, so this page adds nothing to the dashboard.
    /// </summary>
    protected override void AddToDashboard()
    {
    }
}
