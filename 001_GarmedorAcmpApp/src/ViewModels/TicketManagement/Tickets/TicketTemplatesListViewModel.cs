/*
 * Lists ticket templates for single selection and turns a tapped template into a new ticket draft.
 * The template id is looked up in a data store keyed by TicketTemplate that returns a Ticket. On
 * success that ticket is passed to the new-ticket page together with a FromSelect parameter; on
 * failure a localized error dialog appears.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets;

using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.App.Resources;
using Prism.Navigation;

public class TicketTemplatesListViewModel : OverviewListViewModel<TicketTemplate, TicketTemplate, TextSearchCriteria>
{
    public TicketTemplatesListViewModel(
        INavigationService navigationService,
        IHardwareNavigation hardwareNavigation,
        BaseListDataViewModelOptions<TicketTemplate, TicketTemplate, TextSearchCriteria> options)
        : base(navigationService, hardwareNavigation, options)
    {
        Title = TextResources.Templates;
        AllowMultiSelect = false;
    }

    protected override async Task OnItemTapped(TicketTemplate item)
    {
        using (Logger.TrackMethod(LogEntryLevel.Debug))
        {
            Logger.LogObject(item, "Tapped Item");

            var (errorCode, ticket) = await this.DataStoreProvider
                .GetDataStore<TicketTemplate, IItemDataStore<Ticket>>(DataStoreVersion)
                .GetItem(item.Id);
            if (errorCode.IsSuccessful)
            {
                // FromSelect is sent with a null value alongside the ticket under the Item key.
                await NavigateAsync(NavigationConsts.Pages.TicketManagement.New, (NavigationConsts.Parameters.Item, ticket), (NavigationConsts.Parameters.FromSelect, null));
            }
            else
            {
                this.ShowDialog(errorCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
            }
        }
    }

    protected override bool ShouldSearch(TextSearchCriteria searchCriteria)
    {
        // Always true, so a search runs even with empty text.
        return true;
    }

    protected override bool IsSearchCriteriaEmpty(TextSearchCriteria criteria)
    {
        // Empty means no text typed; since ShouldSearch always returns true, this does not stop a
        // search.
        return string.IsNullOrEmpty(criteria.Text);
    }

    protected override TextSearchCriteria CreateCriteria(string searchText)
    {
        return new TextSearchCriteria { Text = searchText };
    }
}
