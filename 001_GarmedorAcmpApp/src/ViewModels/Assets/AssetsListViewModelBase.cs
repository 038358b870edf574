/*
 * Abstract asset list base that adds an `InitializeCommand` for subclasses and takes its activity
 * state from the caller instead of from the options.
 */
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public abstract class AssetsListViewModelBase : BaseListDataViewModel<AssetInfo, Asset, AssetSearchCriteria>
    {
        public abstract ICommand InitializeCommand { get; }

        protected AssetsListViewModelBase(INavigationService navigationService, IActivityState activityState, BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> options) : base(navigationService, options)
        {
            // Assigned after the base constructor runs, so this replaces whatever `ActivityState`
            // the base set.
            ActivityState = activityState;
        }
    }
}
