/*
 * Lists assets through the base list-data view model. `InitializeCommand` starts a search with
 * empty text. Each search builds its criteria from the injected delegate and sets the filter text
 * on them. Results without an `AssetTypeInfo` are dropped, and tapping an item opens
 * "AssetDetails" with the item's `Id` before running the base tap handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetsListViewModel : AssetsListViewModelBase
    {
        private readonly Func<AssetSearchCriteria> createCriteria;

        public override System.Windows.Input.ICommand InitializeCommand { get; }

        public AssetsListViewModel(INavigationService navigationService, IActivityState activityState, BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> options, Func<AssetSearchCriteria> createCriteria)
            : base(navigationService, activityState, options)
        {
            this.createCriteria = createCriteria;
            // Because `ShouldSearch` always returns true, this empty-text search still runs.
            InitializeCommand = new DelegateCommand(() => SearchCommand.Execute(string.Empty));
        }

        protected override IEnumerable<AssetInfo> Filter(IEnumerable<AssetInfo> items) => items.Where(x=> x.AssetTypeInfo != null);

        protected override AssetSearchCriteria CreateCriteria(string searchText)
        {
            // The delegate supplies the criteria object; any `FilterText` it already held is
            // overwritten with the search text.
            var criteria = createCriteria();
            criteria.FilterText = searchText;
            return criteria;
        }

        protected override async Task OnItemTapped(AssetInfo item)
        {
            await NavigateAsync("AssetDetails", new NavigationParameters { { "Id", item.Id } });
            await base.OnItemTapped(item);
        }

        protected override bool ShouldSearch(AssetSearchCriteria searchCriteria)
        {
            return true;
        }

        protected override bool IsSearchCriteriaEmpty(AssetSearchCriteria criteria)
        {
            // Null criteria also count as empty.
            return string.IsNullOrEmpty(criteria?.FilterText);
        }
    }
}
