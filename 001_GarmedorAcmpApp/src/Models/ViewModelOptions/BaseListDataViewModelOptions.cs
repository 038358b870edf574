/*
 * Extends the base service bundle for list view models with a right guard, a sort manager for
 * TInfo, a sort method service and a dialog service. The constructor takes fifteen services and
 * passes eleven of them to the base in the order its constructor expects. It keeps the other four
 * as read-only properties, set only in the constructor.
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
    public class BaseListDataViewModelOptions<TInfo, T, TSearchCriteria> : BaseViewModelOptions
        where TInfo : AcmpData
        where T : AcmpData
        where TSearchCriteria : SearchCriteria
    {
        public BaseListDataViewModelOptions(IAcmpService acmpService, IUserDialogs userDialogs, ILogger logger, IVolatileAppStorage volatileAppStorage, IToastService toastService, IPermissions permissionsService, ICommandVersionService commandVersionService, IDevice device, IRightGuard rightGuard, IDataStoreAndSearchProvider dataStoreProvider, INavigationPathProvider navigationPathProvider, IActivityState activityState, ISortManager<TInfo> sortManager, ISortMethodService sortMethodService, IDialogServiceEx dialogService)
            : base(userDialogs, logger, volatileAppStorage, permissionsService, acmpService, toastService, commandVersionService, device, dataStoreProvider, navigationPathProvider, activityState)
        {
            RightGuard = rightGuard;
            SortManager = sortManager;
            DialogService = dialogService;
            SortMethodService = sortMethodService;
        }

        public IRightGuard RightGuard { get; }
        /// <summary>
        /// Typed on TInfo, so the injected sort manager must match the options' first type
        /// argument.
        /// </summary>
        public ISortManager<TInfo> SortManager { get; }

        public IDialogServiceEx DialogService { get; }

        public ISortMethodService SortMethodService { get; }
    }
}
