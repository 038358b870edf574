/*
 * Base class for master data lists that search by free text: it wraps the search text in a
 * TextSearchCriteria, treats null or empty text as an empty search, and still lets every search
 * run. On navigation it loads the list only when no items are shown yet.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    public abstract class HierarchicalMasterDataViewModel<TInfo, T> :
        OverviewListViewModel<TInfo, T, TextSearchCriteria>
        where TInfo : AcmpData
		where T : AcmpData
    {
        protected HierarchicalMasterDataViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            HierarchicalMasterDataViewModelOptions<TInfo, T> options)
            : base(navigationService, hardwareNavigation, options)
        {
        }

        protected override bool IsSearchCriteriaEmpty(TextSearchCriteria criteria)
        {
            // For example, both null and "" count as empty criteria.
            return string.IsNullOrEmpty(criteria.Text);
        }

        protected override bool ShouldSearch(TextSearchCriteria criteria)
        {
            // Searching is never blocked, including for empty text, so an empty search lists
            // everything the search returns.
            return true;
        }

        protected override TextSearchCriteria CreateCriteria(string searchText)
        {
            return new TextSearchCriteria()
            {
                Text = searchText
            };
        }

        /// <summary>
        /// Declared async void because it overrides a void method. Returning to a page that already
        /// has items keeps them instead of reloading.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (Items.Count == 0)
            {
                await Refresh();
            }
        }
    }
}
