/*
 * Specializes the list view model options for hierarchical master data by fixing the search
 * criteria type to TextSearchCriteria. It adds no services of its own.
 */
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.App.ViewModels;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Plugin.Permissions.Abstractions;
using Prism.Navigation;
using Prism.Services;

namespace Garmedor.Acmp.App.Models.ViewModelOptions
{
    public class HierarchicalMasterDataViewModelOptions<TInfo, T> : BaseListDataViewModelOptions<TInfo, T, TextSearchCriteria>
        where TInfo : AcmpData
        where T : AcmpData
    {
        /// <summary>
        /// Takes the same fifteen services in the same order as BaseListDataViewModelOptions and
        /// forwards each one unchanged.
        /// </summary>
        public HierarchicalMasterDataViewModelOptions(IAcmpService acmpService, IUserDialogs userDialogs, ILogger logger, IVolatileAppStorage volatileAppStorage, IToastService toastService, IPermissions permissionsService, ICommandVersionService commandVersionService, IDevice device, IRightGuard rightGuard, IDataStoreAndSearchProvider dataStoreProvider, INavigationPathProvider navigationPathProvider, IActivityState activityState, ISortManager<TInfo> sortManager, ISortMethodService sortMethodService, IDialogServiceEx dialogService)
            : base(acmpService, userDialogs, logger, volatileAppStorage, toastService, permissionsService, commandVersionService, device, rightGuard, dataStoreProvider, navigationPathProvider, activityState, sortManager, sortMethodService, dialogService)
        {
        }
    }
}
