/*
 * Lists the cost entries of one ticket, after checking that the server supports GetTicketCostList
 * at version 1. The ticket id from the "Id" navigation parameter feeds each search criteria
 * object. It is also passed on to the new-cost page, and to the cost details page as "Parent", so
 * those pages stay tied to the same ticket.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets.DetailsMore;

using System;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Sis.Sics.Interfaces;
using Prism.Navigation;

public class TicketDetailsCostPageViewModel : OverviewListViewModel<TicketCost, TicketCost, TicketCostSearchCriteria>
{
    private Guid ticketId;

    public TicketDetailsCostPageViewModel(
        INavigationService navigationService,
        IHardwareNavigation hardwareNavigation,
        BaseListDataViewModelOptions<TicketCost, TicketCost, TicketCostSearchCriteria> options)
        : base(navigationService, hardwareNavigation, options)
    {
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);

        // Without the mandatory command the page shows an error dialog and navigates back.
        if (!this.CommandVersionService.ContainsCommands((AcmpCommands.GetTicketCostList, 1)))
        {
            this.ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
            await this.NavigationService.GoBackAsync();
        }

        if (parameters.TryGetValue("Id", out Guid t))
        {
            this.ticketId = t;
            this.SearchCommand.Execute(null);
        }
    }

    protected override async Task OnAddItem()
    {
        await base.OnAddItem();
        // The new-cost page gets the ticket id under "Id", while the cost details page below gets
        // the cost's own id under that key.
        await NavigateAsync(NavigationConsts.Pages.TicketManagement.NewCost, ("Id", this.ticketId));
    }

    protected override Task OnItemTapped(TicketCost item)
    {
        return NavigateAsync(NavigationConsts.Pages.TicketManagement.CostDetails, ("Id", item.Id), ("Parent", this.ticketId));
    }

    protected override TicketCostSearchCriteria CreateCriteria(string searchText)
    {
        return new TicketCostSearchCriteria { TicketId = this.ticketId, Text = searchText };
    }

    protected override bool IsSearchCriteriaEmpty(TicketCostSearchCriteria criteria)
    {
        // TicketId default with empty text counts as empty, so ShouldSearch below declines it;
        // either a ticket id or typed text is enough to search.
        return criteria is null || (criteria.TicketId == default && string.IsNullOrEmpty(criteria.Text));
    }

    protected override bool ShouldSearch(TicketCostSearchCriteria searchCriteria)
    {
        return searchCriteria is not null && (searchCriteria.TicketId != default || !string.IsNullOrEmpty(searchCriteria.Text));
    }
}
