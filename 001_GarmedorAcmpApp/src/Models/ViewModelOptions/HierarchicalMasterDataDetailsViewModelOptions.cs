/*
 * Extends the detail view model options with a Prism event aggregator; everything else is passed
 * unchanged to DetailsViewModelOptions.
 */
using Plugin.Permissions.Abstractions;
using Acr.UserDialogs;
using Prism.Events;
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
    public class HierarchicalMasterDataDetailsViewModelOptions<TInfo, T> : DetailsViewModelOptions<TInfo, T>
    where TInfo : AcmpData
    where T : AcmpData
    {
        /// <summary>
        /// Set once in the constructor and read-only afterwards.
        /// </summary>
        public IEventAggregator EventAggregator { get; }

        /// <summary>
        /// The event aggregator is fifth in the parameter list but is not forwarded; the remaining
        /// thirteen services go to the base constructor in its own order.
        /// </summary>
        public HierarchicalMasterDataDetailsViewModelOptions(IAcmpService acmpService, IUserDialogs userDialogs, ILogger logger, IVolatileAppStorage volatileAppStorage, IEventAggregator eventAggregator, IToastService toastService, IDashboardService dashboardService, IPermissions permissionsService, ICommandVersionService commandVersionService, IDevice device, IRightGuard rightGuard, IDataStoreAndSearchProvider dataStoreProvider, INavigationPathProvider navigationPathProvider, IActivityState activityState)
            : base(acmpService, userDialogs, logger, volatileAppStorage, toastService, dashboardService, permissionsService, commandVersionService, device, rightGuard, dataStoreProvider, navigationPathProvider, activityState)
        {
            EventAggregator = eventAggregator;
        }
    }
}
