/*
 * Lists queries with free-text search and opens the Tickets page for a chosen query, passing the
 * whole QueryDataInfo as "Query". When this page is reached with a non-null "Query" parameter, it
 * forwards straight to Tickets. Otherwise it refreshes, but only while its list is still empty.
 * Filter hides system queries, queries with dynamic filters and queries without a ParentId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Queries
{
    /// <summary>
    /// The ViewModel for the HD query list view
    /// </summary>
    public class HDQueriesPageViewModel : SectionedOverviewListViewModel<QueryDataInfo, HdQuery, TextSearchCriteria>
    {
        #region Life Cycle

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="HDQueriesPageViewModel"/> class.
        /// </summary>
        public HDQueriesPageViewModel(INavigationService navigationService, 
            IHardwareNavigation hardwareNavigation, 
            BaseListDataViewModelOptions<QueryDataInfo, HdQuery, TextSearchCriteria> options)
            : base(navigationService, hardwareNavigation, options)
        {
            Title = TextResources.TicketManagement;
            AllowMultiSelect = false;
        }

        /// <summary>
        /// Null or empty text counts as empty criteria; text made only of spaces does not.
        /// </summary>
        protected override bool IsSearchCriteriaEmpty(TextSearchCriteria criteria) => String.IsNullOrEmpty(criteria.Text);

        /// <summary>
        /// Every criteria value triggers a search, empty ones included.
        /// </summary>
        protected override bool ShouldSearch(TextSearchCriteria criteria) => true;

        protected override TextSearchCriteria CreateCriteria(string searchText) => new TextSearchCriteria
        {
            Text = searchText
        };

        #endregion

        #region Methods

        /// <summary>
        /// Check if we need to directly navigate to a query, otherwise load the queries if none are loaded yet
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A "Query" parameter that is present but null counts as absent, so control falls
            // through to the empty-list check.
            if(parameters.TryGetValue<QueryDataInfo>("Query", out var query) && query != null)
            {
                await NavigateAsync("Tickets", new NavigationParameters { { "Query", query } });
            }

            else if (Items.Count == 0)
            {
                // Items already loaded are kept when the user comes back, because the refresh runs
                // only while the list is empty.
                await Refresh();
            }
        }

        protected override async Task OnItemTapped(QueryDataInfo item)
        {
            // The same "Query" key is read back by OnNavigatedTo, so both entry points hand
            // Tickets the same kind of parameter.
            await NavigationService.NavigateAsync("Tickets", new NavigationParameters { { "Query", item } });
            await base.OnItemTapped(item);
        }


        /// <summary>
        /// Example: a user query with no dynamic filters and ParentId null is still dropped,
        /// because all three conditions must hold.
        /// </summary>
        protected override IEnumerable<QueryDataInfo> Filter(IEnumerable<QueryDataInfo> items) => items.Where(x => !x.IsSystemQuery && !x.HasDynamicFilters && x.ParentId.HasValue);

        #endregion
    }
}
