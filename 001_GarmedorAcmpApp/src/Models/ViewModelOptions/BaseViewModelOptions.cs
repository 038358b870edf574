/*
 * Bundles eleven shared services into one object that is passed around in place of the separate
 * services. Derived options classes add further services and forward these eleven to this
 * constructor. All properties are read-only and set only here.
 */
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.ViewModels;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Plugin.Permissions.Abstractions;
using Prism.Navigation;
using Prism.Services;

namespace Garmedor.Acmp.App.Models.ViewModelOptions
{
    public class BaseViewModelOptions
    {
        public IDevice Device { get; }
        public IUserDialogs UserDialogs { get; }
        public ILogger Logger { get; }
        public IVolatileAppStorage VolatileAppStorage { get; }
        public IPermissions PermissionsService { get; }
        public IToastService ToastService { get; }
        public IAcmpService AcmpService { get; }
        public ICommandVersionService CommandVersionService { get; }
        public IDataStoreAndSearchProvider DataStoreProvider { get; }
        public INavigationPathProvider NavigationPathProvider { get; }

        public IActivityState ActivityState { get; }

        /// <summary>
        /// The parameter order differs from the property order. Each parameter has a distinct type,
        /// so a derived class that passes them in the wrong order fails to compile rather than
        /// swapping services. No argument is checked for null.
        /// </summary>
        public BaseViewModelOptions(IUserDialogs userDialogs, ILogger logger, IVolatileAppStorage volatileAppStorage, IPermissions permissionsService, IAcmpService acmpService, IToastService toastService, ICommandVersionService commandVersionService, IDevice device, IDataStoreAndSearchProvider dataStoreProvider, INavigationPathProvider navigationPathProvider, IActivityState activityState)
        {
            UserDialogs = userDialogs;
            Logger = logger;
            VolatileAppStorage = volatileAppStorage;
            PermissionsService = permissionsService;
            ToastService = toastService;
            AcmpService = acmpService;
            CommandVersionService = commandVersionService;
            Device = device;
            DataStoreProvider = dataStoreProvider;
            this.NavigationPathProvider = navigationPathProvider;
            ActivityState = activityState;
        }
    }
}
