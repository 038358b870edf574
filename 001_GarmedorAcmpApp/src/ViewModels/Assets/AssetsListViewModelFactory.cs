/*
 * Builds asset list view models from dependencies captured once at construction, while each
 * `Create` call supplies its own criteria factory and activity state. As a result, several lists
 * can share the navigation service and options yet differ in search criteria and busy tracking.
 */
using System;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetsListViewModelFactory
    {
        private INavigationService navigationService;
        private ICommandVersionService commandVersionService;
        private BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> options;

        public AssetsListViewModelFactory(
            INavigationService navigationService,
            ICommandVersionService commandVersionService,
            BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> options)
        {
            this.navigationService = navigationService;
            this.commandVersionService = commandVersionService;
            this.options = options;
        }

        /// <summary>
        /// Each call returns a new `AssetsListViewModel`. The `createCriteria` delegate is invoked
        /// on every search, not here.
        /// </summary>
        public AssetsListViewModelBase Create(Func<AssetSearchCriteria> createCriteria, IActivityState activityState)
        {
            return new AssetsListViewModel(
                navigationService,
                activityState,
                options,
                createCriteria);
        }
    }
}
