/*
 * Builds the app's hamburger menu and turns menu picks into Prism navigation. The constructor
 * defines a fixed catalogue of entries. On the first visit, OnNavigatedTo filters that catalogue
 * by server command support, user rights and visibility, then groups what remains by section into
 * MenuItems. When the bound SelectedItem changes while the view model is idle, a CommandMenuItem
 * runs its own command and any other entry goes through NavigateCommand. Both paths then put a
 * blank placeholder into selectedItem so the menu drops its highlight. Logout ends the server
 * session, wipes local credentials and cache, and resets navigation to the login page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using Prism.Commands;
using Unity;
using Xamarin.Essentials;

namespace Garmedor.Acmp.App.ViewModels
{
    internal class HamburgerNavigationPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Full, unfiltered catalogue of menu entries. Its order sets the initial selection and,
        /// through GroupBy, the order of sections and of entries within them.
        /// </summary>
        private readonly Collection<ActionDirectoryItem> actionDirectoryItems;
        private readonly IAcmpService acmpService;
        private readonly IRightGuard rightGuard;
        private readonly IUnityContainer container;
        private readonly IClearCacheService clearCacheService;
        private readonly ISecureStorageService secureStorageService;
        private readonly IAppSettings appSettings;
        private readonly NewTicketOrTemplateHandler newTicketOrTemplateHandler;
        /// <summary>
        /// Backing field for the bound selection. The code writes it directly when it must reset
        /// the selection without running the setter's navigation.
        /// </summary>
        private ActionDirectoryItem selectedItem;
        
        public IConnectionSettings ConnectionSettings { get; }

        public ActionDirectoryItem SelectedItem
        {
            get => selectedItem;
            set
            {
                // Null assignments are ignored and leave the current selection in place.
                if (value is null)
                    return;

                // Despite its name, this is true when an earlier item was held. The constructor
                // seeds the field with the Dashboard entry, so user picks pass this check.
                var isFirstTimeSelection = this.selectedItem != null;//Set dirty flag if the last selected item wasn't null
                // Acts only if no other operation is busy and SetProperty reports a real change.
                // Re-selecting the item already held does nothing, which is why both handlers swap
                // in a placeholder after acting.
                if (ActivityState.IsIdle && SetProperty(ref selectedItem, value) && isFirstTimeSelection)
                {
                    if (value is CommandMenuItem item)
                        item.Command.Execute(null);
                    else
                        NavigateCommand.Execute(value);
                }
            }
        }

        /// <summary>
        /// Filled once in OnNavigatedTo with one group per section. Groups are added to this
        /// existing collection rather than replacing it.
        /// </summary>
        public ObservableCollection<CollectionItemGroup<MenuItem>> MenuItems { get; private set; } = new ObservableCollection<CollectionItemGroup<MenuItem>>();

        public ICommand LogoutCommand { get; set; }

        public ICommand NavigateCommand { get; set; }

        public IVisibilityGuard VisibilityGuard { get; }

        public IAcmpService BindableAcmpService => acmpService;

        protected override bool ShouldNavigateToExtendedInformation => false;

        public HamburgerNavigationPageViewModel(INavigationService navigationService, BaseViewModelOptions options,
            IVisibilityGuard visibilityGuard,
            IConnectionSettings connectionSettings,
            IUnityContainer container,
            IRightGuard rightGuard,
            IClearCacheService clearCacheService,
            ISecureStorageService secureStorageService,
            IAppSettings appSettings,
            NewTicketOrTemplateHandler newTicketOrTemplateHandler) : base(navigationService, options)
        {
            // Each AcmpCommand pairs a server command with the version the server must support for
            // the entry to appear. ActionId adds a visibility check and PermissionId a rights
            // check. Entries with none of these, such as Dashboard and Settings, always pass the
            // filter. The Assets entry takes its version from CommandVersionService at
            // construction instead of a fixed number.
            actionDirectoryItems = new Collection<ActionDirectoryItem>
            {
                new ActionDirectoryItem { Title = TextResources.Dashboard, Path = "Dashboard", Section = TextResources.General, IconResource = "dashboard.png" },

                new ActionDirectoryItem { Title = TextResources.Assets, Path = "Assets", Section = TextResources.AssetManagement, IconResource = "asset.png", 
                    ActionId = ActionDirectoryIds.HardwareAssets, AcmpCommand = CommandVersionService.GetLowestUsedCommandVersion(AcmpCommands.GetAssetList) },

                new ActionDirectoryItem { Title = TextResources.AssetTypes, Path = "AssetTypes", Section = TextResources.AssetManagement, IconResource = "types.png", ActionId = ActionDirectoryIds.HardwareAssets,
                    AcmpCommand = (AcmpCommands.GetAssetTypeList, 1)},

                new ActionDirectoryItem { Title = TextResources.AssetCollections, Path = "AssetCollections", Section = TextResources.AssetManagement, IconResource = "asset_collection.png", ActionId = ActionDirectoryIds.HardwareAssets,
                    AcmpCommand = (AcmpCommands.GetAssetCollectionList, 1)},

                new CommandMenuItem { Title =TextResources.NewTicket, Command = new DelegateCommand(async () => await HandleNewTicketNavigation()), PermissionId = RightIds.AddRights[typeof(Ticket)],
                    Parameters = new (string, object)[] { ("NavigatedFromDashboard", true) },
                    Section = TextResources.Helpdesk, IconResource = "ticket_add.png", ActionId = ActionDirectoryIds.Helpdesk,
                    AcmpCommand = (AcmpCommands.GetHelpdeskSettings, 2) },

                new ActionDirectoryItem { Title = TextResources.TicketSearch, Path = "Search", Section = TextResources.Helpdesk, IconResource = "helpdesktickets.png", ActionId = ActionDirectoryIds.Helpdesk,
                    AcmpCommand = (AcmpCommands.GetHelpdeskSettings, 2) },

                new ActionDirectoryItem { Title = TextResources.TicketManagement, Path = "HelpdeskQueries", Section = TextResources.Helpdesk, IconResource = "helpdesktickets.png", ActionId = ActionDirectoryIds.Helpdesk,
                    AcmpCommand = (AcmpCommands.GetHelpdeskSettings, 2) },

                new ActionDirectoryItem { Title = TextResources.DefaultQuery, Path = "Tickets", Section = TextResources.Helpdesk, IconResource = "query.png", ActionId = ActionDirectoryIds.Helpdesk,
                    AcmpCommand = (AcmpCommands.GetHelpdeskSettings, 2) },

                new ActionDirectoryItem { Title = TextResources.Contacts, Path = "Contacts", Section = TextResources.MasterData, IconResource = "contacts.png", ActionId = ActionDirectoryIds.Contacts,
                    AcmpCommand = (AcmpCommands.GetContactList, 1) },

                new ActionDirectoryItem { Title = TextResources.Locations, Path = "Locations", Section = TextResources.MasterData, IconResource = "locations.png", ActionId = ActionDirectoryIds.Locations,
                    AcmpCommand = (AcmpCommands.GetLocationList, 1) },

                new ActionDirectoryItem { Title = TextResources.Companies, Path = "Companies", Section = TextResources.MasterData, IconResource = "company.png", ActionId = ActionDirectoryIds.Companys,
                    AcmpCommand = (AcmpCommands.GetCompanyList, 1) },

                new ActionDirectoryItem { Title = TextResources.Departments, Path = "Departments", Section = TextResources.MasterData, IconResource = "department.png", ActionId = ActionDirectoryIds.Departments,
                    AcmpCommand = (AcmpCommands.GetDepartmentList, 1) },

                new ActionDirectoryItem { Title = TextResources.CostCenters, Path = "CostCenters", Section = TextResources.MasterData, IconResource = "costcenter.png", ActionId = ActionDirectoryIds.CostCenter,
                    AcmpCommand = (AcmpCommands.GetCostCenterList, 1) },

                new ActionDirectoryItem { Title = TextResources.Contracts, Path = "Contracts", Section = TextResources.MasterData, IconResource = "contract.png", ActionId = ActionDirectoryIds.Contracts,
                    AcmpCommand = (AcmpCommands.GetContractList, 1) },

                new ActionDirectoryItem { Title = TextResources.EmailMonitor, Path = "Emails", Section = TextResources.Email, IconResource = "mail_monitor.png", ActionId = null,
                    PermissionId = RightIds.Miscellaneous.OpenEmailMonitor,
                    AcmpCommand = (AcmpCommands.GetEmailMonitorList, 1) },

                new ActionDirectoryItem { Title = TextResources.Settings, Path = "Settings", Section = TextResources.Application, IconResource = "settings.png" }
            };

            this.clearCacheService = clearCacheService;
            // Both commands are enabled only while ActivityState is idle, matching the guard in
            // the SelectedItem setter.
            LogoutCommand = new DelegateCommand(async () => await ExecuteLogout()).ObservesCanExecute(() => ActivityState.IsIdle);
            NavigateCommand = new DelegateCommand<MenuItem>(async (MenuItem item) => await ExecuteNavigate(item)).ObservesCanExecute(() => ActivityState.IsIdle);
            VisibilityGuard = visibilityGuard;
            ConnectionSettings = connectionSettings;
            this.container = container;
            this.newTicketOrTemplateHandler = newTicketOrTemplateHandler;

            this.rightGuard = rightGuard;

            selectedItem = actionDirectoryItems.First();
            acmpService = options.AcmpService;
            this.appSettings = appSettings;
            this.secureStorageService = secureStorageService;
        }

        /// <summary>
        /// Does nothing unless idle. Otherwise it marks the view model busy, clears the menu
        /// selection and leaves the ticket-or-template choice to NewTicketOrTemplateHandler.
        /// </summary>
        private Task HandleNewTicketNavigation()
        {
            using var _ = Logger.TrackMethod();
            if (ActivityState.IsIdle)
            {
                using (ActivityState.BusyBlock())
                {
                    Logger.LogInformation("Handling New Ticket in MainMenu");

                    //Set some property change without a value to trigger a reset since Menu should reset itself
                    selectedItem = new ActionDirectoryItem();
                    RaisePropertyChanged("SelectedItem");
                    // The navigation is passed as a delegate, so the move to Nav/NewTicket happens
                    // only if and when the handler invokes it.
                    return newTicketOrTemplateHandler.Handle(() => NavigateAsync("Nav/NewTicket"), true);
                }
            }
            return Task.CompletedTask;
        }

        private async Task ExecuteLogout()
        {
            // Logs out on the server with the current token before the next line clears it;
            // swapping the two would send an empty token.
            acmpService.LogOut(ConnectionSettings.Token);
            ConnectionSettings.Token = String.Empty;
            clearCacheService.Clear();
            // Removes the stored password and turns off both login shortcuts that depend on saved
            // credentials.
            secureStorageService.Remove(nameof(LoginInformation.Password));
            appSettings.UseBiometricsForLogin = false;
            appSettings.SavePassword = false;
            // The leading slash makes this an absolute Prism navigation, which replaces the whole
            // navigation stack with the login page.
            await NavigateAsync("/Nav/Login");
        }

        /// <summary>
        /// Used by NavigateCommand for ordinary entries. It navigates under Nav using the entry's
        /// Path and passes Parameters when they are set; for example, Contacts goes to
        /// Nav/Contacts.
        /// </summary>
        private async Task ExecuteNavigate(MenuItem item)
        {
            Logger.LogInformation($"Navigating to {item.Path}");

            //Set some property change without a value to trigger a reset since Menu should reset itself
            selectedItem = new ActionDirectoryItem();
            // Raised after writing the field directly, so the view drops its highlight without
            // re-entering the setter's navigation logic.
            RaisePropertyChanged("SelectedItem");

            if (item.Parameters != null)
                await NavigateAsync($"Nav/{item.Path}", item.Parameters);
            else
                await NavigateAsync($"Nav/{item.Path}");
        }

        /// <summary>
        /// Declared async void because it overrides a synchronous Prism callback.
        /// ConnectionSettings is re-announced on every visit so its bindings refresh.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            RaisePropertyChanged("ConnectionSettings");
            base.OnNavigatedTo(parameters);

            // Built only on the first visit. Later visits keep the existing groups, so rights or
            // server changes made afterwards are not picked up here.
            if (MenuItems.Count == 0)
            {
                // GroupBy keeps keys in order of first appearance, so sections follow catalogue
                // order, minus any section the filter leaves empty.
                foreach (var group in actionDirectoryItems
                    .Where(menuItem =>
                    {
                        // An entry survives only if every check it defines passes: the command
                        // version is supported or no command is set, the user holds PermissionId
                        // when one is set, and VisibilityGuard allows ActionId when one is set.
                        // For example, Email Monitor has no ActionId, so only support for
                        // GetEmailMonitorList version 1 and the OpenEmailMonitor right decide
                        // whether it appears.
                        var valid = false;

                        //check if AcmpCommand is set and supported
                        if(menuItem.AcmpCommand.Command != null)
                            valid = CommandVersionService.ContainsCommands((menuItem.AcmpCommand));
                        else //If not set, ignore
                            valid = true;

                        //Additionally check permission rights if set
                        if (valid)
                        {
                            if (menuItem.PermissionId is not null)
                            {
                                if (rightGuard.Check(menuItem.PermissionId.Value) == false)
                                    valid = false;
                            }
                        }

                        //Check entirity visibility if ActionId is set
                        return menuItem.ActionId is not null ? VisibilityGuard.Check(menuItem.ActionId.Value) && valid : valid;
                    })
                    .GroupBy(menuItem => menuItem.Section)
                    .Select(x => new CollectionItemGroup<MenuItem>(x.Key, x)))
                {
                    MenuItems.Add(group);
                }

                await Task.CompletedTask;
            }
        }
    }
}
