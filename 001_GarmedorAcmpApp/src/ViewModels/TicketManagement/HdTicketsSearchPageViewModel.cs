/*
 * Runs a free-text ticket search. No search runs until the filter text is non-empty, and each
 * search builds criteria that hold only that text. Tapping a result opens its details by id alone.
 * Adding a ticket first goes through the new-ticket-or-template handler and then opens the
 * new-ticket page flagged as not coming from the dashboard.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using static Garmedor.Acmp.App.Libs.Extensions.ILoggerExtensions;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement
{
    public class HdTicketsSearchPageViewModel : OverviewListViewModel<TicketInfo, Ticket, TicketSearchCriteria>
    {
        private readonly NewTicketOrTemplateHandler newTicketOrTemplateHandler;

        public HdTicketsSearchPageViewModel(INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            IHelpdeskSettings helpdeskSettings,
            BaseListDataViewModelOptions<TicketInfo, Ticket, TicketSearchCriteria> options,
            NewTicketOrTemplateHandler newTicketOrTemplateHandler)
            : base(navigationService, hardwareNavigation, options)
        {
            Title = TextResources.Tickets;

            this.newTicketOrTemplateHandler = newTicketOrTemplateHandler;
        }


        protected override async Task ExecuteAddItemCommand()
        {
            // The base add command is passed as a callback, so the handler controls whether it
            // runs.
            await newTicketOrTemplateHandler.Handle(() => base.ExecuteAddItemCommand());
        }


        protected override bool IsSearchCriteriaEmpty(TicketSearchCriteria criteria)
        {
            // Unlike ShouldSearch, this check does not guard against null criteria.
            return string.IsNullOrEmpty(criteria.FilterText);
        }

        protected override bool ShouldSearch(TicketSearchCriteria criteria)
        {
            // Null criteria, null text and "" all return false, so no search runs until the user
            // types something.
            return !string.IsNullOrEmpty(criteria?.FilterText);
        }


        protected override TicketSearchCriteria CreateCriteria(string searchText)
        {
            return new TicketSearchCriteria()
            {
                FilterText = searchText
            };
        }


        protected override async Task OnItemTapped(TicketInfo item)
        {
            using (Logger.TrackMethod(nameof(OnItemTapped)))
            {
                Logger.LogObject(item, "Tapped Item");

                // Only the ticket id is passed; no query context goes to the details page.
                await NavigateAsync(NavigationConsts.Pages.TicketManagement.Details, (NavigationConsts.Parameters.Id, item.Id));
                await base.OnItemTapped(item);
            }
        }


        protected override async Task OnAddItem()
        {
            // Passing false tells the new-ticket page that it was not opened from the dashboard.
            await NavigateAsync(NavigationConsts.Pages.TicketManagement.New, (NavigationConsts.Parameters.NavigatedFromDashboard, false));
            await base.OnAddItem();
        }
    }
}
