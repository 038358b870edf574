/*
 * Lists the assets linked to one asset, grouped by link kind. Navigation supplies the asset Id,
 * which is stored in a field that CreateCriteria reads. Search is then started, and ShouldSearch
 * blocks it while that Id is still the default. Each time the items change, they are regrouped
 * into a fresh collection that the view binds to. Tapping an entry opens the details of the linked
 * asset.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Utility;

namespace Garmedor.Acmp.App.ViewModels.Assets.DetailsMore
{
    public class AssetDetailsLinksPageViewModel : OverviewListViewModel<AssetLinkInfo, AssetLink, TicketAssetSearchCriteria>
    {
        /// <summary>
        /// Stays the default Guid until OnNavigatedTo reads "Id", so any search attempted earlier
        /// is refused.
        /// </summary>
        private Guid id;
        private ICommandVersionService commandVersionService;

        public ObservableCollection<CollectionItemGroup<AssetLink>> AssetLinks { get; private set; } = new ObservableCollection<CollectionItemGroup<AssetLink>>();

        public AssetDetailsLinksPageViewModel(INavigationService navigationService,
                                              IHardwareNavigation hardwareNavigation,
                                              BaseListDataViewModelOptions<AssetLinkInfo, AssetLink, TicketAssetSearchCriteria> options) : base(navigationService, hardwareNavigation, options)
        {
            commandVersionService = options.CommandVersionService;
        }

        /// <summary>
        /// The search text is ignored, because the criteria depend only on the asset Id.
        /// </summary>
        protected override TicketAssetSearchCriteria CreateCriteria(string searchText)
        {
            return new TicketAssetSearchCriteria()
            {
                AssetId = id
            };
        }

        public override Task ItemsChanged()
        {
            // GroupBy keeps the order in which each kind first appears. For example, items of
            // kinds BelongsTo, InstalledIn, BelongsTo give two groups: BelongsTo with 2 items,
            // then InstalledIn with 1.
            var groupedLinks = Items.Cast<AssetLink>().GroupBy(i => i.AssetLinkKind).Select(i => new CollectionItemGroup<AssetLink>(GetLinkKindString(i.Key), i));

            var collection = new ObservableCollection<CollectionItemGroup<AssetLink>>();

            foreach (var link in groupedLinks)
            {
                collection.Add(link);
            }

            // The setter is a private auto-property with no notification, so replacing the
            // collection needs the explicit RaisePropertyChanged that follows.
            AssetLinks = collection;
            RaisePropertyChanged(nameof(AssetLinks));

            return base.ItemsChanged();
        }

        /// <summary>
        /// Any kind not listed throws, which ends the regrouping in ItemsChanged.
        /// </summary>
        private string GetLinkKindString(AssetLinkKind kind) => kind switch
        {
            AssetLinkKind.BelongsTo => TextResources.BelongsTo,
            AssetLinkKind.HasInstalled => TextResources.HasInstalled,
            AssetLinkKind.InstalledIn => TextResources.InstalledIn,
            _ => throw new InvalidOperationException(),
        };

        protected override bool IsSearchCriteriaEmpty(TicketAssetSearchCriteria criteria)
        {
            // A null criteria object and a default AssetId both count as empty.
            return (criteria?.AssetId ?? default) == default;
        }

        protected override bool ShouldSearch(TicketAssetSearchCriteria searchCriteria)
        {
            bool isSearchCriteriaEmpty = IsSearchCriteriaEmpty(searchCriteria);

            return !isSearchCriteriaEmpty;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Requires version 1 of the asset-link list command. Without it, an error dialog is
            // shown and navigation goes back.
            if (!commandVersionService.ContainsCommands((AcmpCommands.GetAssetLinkListOfAsset, 1)))
            {
                ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
                await NavigationService.GoBackAsync();
            }

            // The field is assigned before the search runs, so CreateCriteria sees the new Id.
            if (parameters.TryGetValue<Guid>("Id", out id))
            {
                SearchCommand.Execute(null);
            }

            // "Parent" is optional, and the title changes only when it is supplied.
            if (parameters.TryGetValue<AssetInfo>("Parent", out var parent))
            {
                Title = parent.Name.TrimToLength(10) + " > " + TextResources.LinkedAssets;
            }
        }

        protected override async Task OnItemTapped(AssetLinkInfo item)
        {
            await base.OnItemTapped(item);
            // Opens the linked asset, identified by AssetId, after the base tap handling finishes.
            await NavigateAsync("AssetDetails", ("Id", item.AssetId));
        }
    }
}
