/*
 * Builds the settings menu and navigates to the page of the chosen entry. The menu is rebuilt on
 * every OnNavigatedTo, from six fixed entries plus a developer entry that appears only when
 * developer settings are enabled and the service is connected. NavigateCommand runs
 * ExecuteNavigate, which holds an ActivityState busy block for the length of the navigation. The
 * command's CanExecute watches ActivityState.IsIdle. SelectedItem always reads back null, and its
 * setter only raises a change notification.
 */
using System.Collections.ObjectModel;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    /// <summary>
    /// ViewModel for the settings page
    /// </summary>
    internal class SettingsPageViewModel : BaseViewModel
    {
        #region private Fields

        private ObservableCollection<MenuItem> menuItems;

        private readonly IAppSettings appSettings;

        private readonly IAcmpService acmpService;

        #endregion

        #region public  Properties
        
        public ObservableCollection<MenuItem> MenuItems
        {
            get
            {
                return menuItems;
            }

            // Private setter, so only OnNavigatedTo replaces the collection. SetProperty raises a
            // change only when the reference differs, which every rebuild guarantees.
            private set
            {
                SetProperty(ref menuItems, value);
            }
        }

        /// <summary>
        /// The Index of the item that was selected last. Will update on NavigateAsync
        /// </summary>
        public MenuItem SelectedItem
        {
            get
            {
                return null;
            }
            // The assigned value is discarded and a change is raised, so a view bound to
            // SelectedItem re-reads null and shows no selected row, which lets the same entry be
            // tapped again.
            set
            {
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// The navigate command
        /// </summary>
        public ICommand NavigateCommand { get; set; }
        #endregion

        #region Life Cycle

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsPageViewModel"/> class.
        /// </summary>
        public SettingsPageViewModel(INavigationService navigationService,
            BaseViewModelOptions options,
            IAppSettings appSettings,
            IAcmpService acmpService)
            : base(navigationService, options)
        {
            // Initialize properties
            this.acmpService = acmpService;
            this.appSettings = appSettings;

            // Initialize Commands
            NavigateCommand = new DelegateCommand<MenuItem>( async (MenuItem item) => await ExecuteNavigate(item))
                .ObservesCanExecute(() => ActivityState.IsIdle);
        }

        /// <summary>
        /// Navigate to a setting
        /// </summary>
        private async Task ExecuteNavigate(MenuItem item)
        {
            // The busy block is disposed only after NavigateAsync completes, and the command's
            // CanExecute watches ActivityState.IsIdle.
            using (ActivityState.BusyBlock())
            {
                Logger.LogObject(item, "Navigate to");

                // Parameters are passed only when the entry defines them; otherwise the plain path
                // overload is used.
                if (item.Parameters != null)
                {
                    await NavigateAsync(item.Path, item.Parameters);
                }

                else
                {
                    await NavigateAsync(item.Path);
                }
            }
        }


        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            Logger.LogObject(parameters, "Navigating to");

            // Each Path is the navigation target that ExecuteNavigate hands to NavigateAsync; none
            // of these entries set Parameters.
            ObservableCollection<MenuItem> items = new ObservableCollection<MenuItem>
            {
                new MenuItem{ Title = TextResources.UserInterface, Path = "InterfaceSettings", IconResource = "interface_settings.png"},
                new MenuItem{ Title = TextResources.Logging, Path = "LoggingSettings", IconResource = "logging.png" },
                new MenuItem{ Title = TextResources.LoginInformation, Path = "LoginInformationSettings", IconResource = "login.png" },
                new MenuItem{ Title = TextResources.Security, Path = "SecuritySettings", IconResource = "security.png" },
                new MenuItem{ Title = TextResources.Support, Path = "Support", IconResource = "help.png" },
                new MenuItem{ Title = TextResources.About, Path = "About", IconResource = "about.png" }
            };

            // Both conditions are needed: with developer settings enabled but no connection, the
            // menu keeps its six entries.
            if (appSettings.EnableDeveloperSettings && acmpService.IsConnected)
            {
                items.Add(new MenuItem { Title = TextResources.DeveloperSettings, Path = "DeveloperSettings", IconResource = "developer.png" });
            }

            // A new collection is assigned on each visit, so the menu also picks up changes in the
            // connection or the developer setting.
            MenuItems = items;

            base.OnNavigatedTo(parameters);

            // This await is on an already completed task, so the method runs to its end without
            // yielding.
            await Task.CompletedTask;
        }

        #endregion
    }
}
