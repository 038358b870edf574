/*
 * Generic ticket list whose criteria type and extra filters come from a factory supplied by the
 * caller. Each search calls the factory again and only sets the typed text, so the factory decides
 * every other criterion. InitializeCommand starts a search with empty text, and tapping a ticket
 * opens its details page by id.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets;

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;

public class TicketsListViewModel<TSearchCriteria> : OverviewListViewModel<TicketInfo, Ticket, TSearchCriteria>
    where TSearchCriteria : TextSearchCriteria
{
    private readonly Func<TSearchCriteria> createCriteria;

    public TicketsListViewModel(
        INavigationService navigationService,
        IHardwareNavigation hardwareNavigation,
        IActivityState activityState,
        BaseListDataViewModelOptions<TicketInfo, Ticket, TSearchCriteria> options,
        Func<TSearchCriteria> createCriteria)
        : base(navigationService, hardwareNavigation, options)
    {
        // Assigns the activity state passed in, so busy state follows the instance the caller
        // provided.
        this.ActivityState = activityState;
        this.createCriteria = createCriteria;
        this.InitializeCommand = new DelegateCommand(() => SearchCommand.Execute(string.Empty));
    }

    public ICommand InitializeCommand { get; }

    protected override TSearchCriteria CreateCriteria(string searchText)
    {
        // A fresh criteria object per search, so text from an earlier search is never carried
        // over.
        var searchCriteria = createCriteria();
        searchCriteria.Text = searchText;
        return searchCriteria;
    }

    protected override Task OnItemTapped(TicketInfo item)
    {
        // The details page receives the ticket id under the key "Id".
        NavigationService.NavigateAsync(NavigationConsts.Pages.TicketManagement.Details, (nameof(item.Id), item.Id));
        return base.OnItemTapped(item);
    }

    protected override bool ShouldSearch(TSearchCriteria searchCriteria)
    {
        // Always true, so an empty text still runs a search, which InitializeCommand relies on.
        return true;
    }

    protected override bool IsSearchCriteriaEmpty(TSearchCriteria criteria)
    {
        return string.IsNullOrEmpty(criteria.Text);
    }
}
