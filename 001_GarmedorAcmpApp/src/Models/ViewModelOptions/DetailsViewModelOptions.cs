/*
 * Adds a dashboard service and a right guard to the base service bundle for detail view models.
 * The constructor forwards the other eleven services to the base in its expected order and keeps
 * these two as read-only properties.
 */
using Plugin.Permissions.Abstractions;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Acmp.App.Services;
using Prism.Navigation;
using Garmedor.Acmp.App.ViewModels;
using Prism.Services;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Services;

namespace Garmedor.Acmp.App.Models.ViewModelOptions
{
    public class DetailsViewModelOptions<TInfo, T> : BaseViewModelOptions
    where TInfo : AcmpData
    where T : AcmpData
    {
        public IDashboardService DashboardService { get; }
        public IRightGuard RightGuard { get; }

        /// <summary>
        /// Unlike BaseListDataViewModelOptions, this takes no sort or dialog services, but it does
        /// take IDashboardService.
        /// </summary>
        public DetailsViewModelOptions(IAcmpService acmpService, IUserDialogs userDialogs, ILogger logger, IVolatileAppStorage volatileAppStorage, IToastService toastService, IDashboardService dashboardService, IPermissions permissionsService, ICommandVersionService commandVersionService, IDevice device, IRightGuard rightGuard, IDataStoreAndSearchProvider dataStoreProvider, INavigationPathProvider navigationPathProvider, IActivityState activityState)
        : base(userDialogs, logger, volatileAppStorage, permissionsService, acmpService, toastService, commandVersionService, device, dataStoreProvider, navigationPathProvider, activityState)
        {
            DashboardService = dashboardService;
            RightGuard = rightGuard;
        }
    }
}
