using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Barcode;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Utility;
using Garmedor.Xamarin.DeviceServices;
using Plugin.Permissions;
using Prism.Commands;
using System.ComponentModel;
using Garmedor.Xamarin.Prism;
using Prism.Events;
using Plugin.Permissions.Abstractions;
using Garmedor.Acmp.App.ViewModels.Contexts;

namespace Garmedor.Acmp.App.ViewModels
{
    /// <summary>
    /// Base for pages that create or edit one record. The three context type parameters are
    /// supplied by subclasses and exposed so the page can bind select, delete and scan actions per
    /// field.
    /// </summary>
    public abstract class NewItemPageViewModel<TInfo, T, TSelectContexts, TDeleteContexts, TScanContexts>
        : DetailsViewModel<TInfo, T>, IDataErrorInfo where TInfo : AcmpData, new()
        where T : TInfo, new() where TSelectContexts : class where TDeleteContexts : class
        where TScanContexts : class
    {
        readonly IToastService toastService;
        readonly IPermissions permissionService;
        Action<string> actionAfterScan;
        int selectedTab;

        public NewItemPageViewModel(INavigationService navigationService, DetailsViewModelOptions<TInfo, T> options,
            IEventAggregator eventAggregator, IAcmpSettingsProvider acmpSettings, IBasePropertyValidator propertyValidator,
            IPermissions permissionService, IAcmpSchemaService acmpSchemaService) : base(navigationService, options)
        {
            this.permissionService = permissionService;
            PropertyValidator = propertyValidator;
            toastService = options.ToastService;
            AcmpSchemaService = acmpSchemaService;
            Item = default(T);
            EventAggregator = eventAggregator;
            AcmpSettings = acmpSettings;

            // Saving is disabled while any activity is running, so a second tap cannot start a
            // parallel save.
            SaveCommand = new DelegateCommand(async () => await ExecuteSaveCommand()).ObservesCanExecute(() => ActivityState.IsIdle);
            ScanCommand = new DelegateCommand<ScanContext>(async context => await Scan(context.HandleResult));
            SelectCommand = new DelegateCommand<SelectContext>(async context =>
            {
                // The handler removes itself after its first call, so each select navigation
                // triggers exactly one refresh and handlers do not pile up across repeated
                // selections.
                Action handled = null;
                handled = () =>
                {
                    RaisePropertyChanged(nameof(Item));
                    context.Handled -= handled;
                };
                context.Handled += handled;

                // The context travels with the navigation so the selection page can report back
                // through it.
                var parameters = new[] { ("SelectContext", (object)context) };

                await NavigateAsync(context.NavigationDestination, context.Parameters.Concat(parameters).ToArray());
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            DeleteCommand = new DelegateCommand<DeleteContext>(context =>
            {
                context.Handle();
                RaisePropertyChanged(nameof(Item));
            });
        }

        protected IAcmpSettingsProvider AcmpSettings { get; set; }

        protected IBasePropertyValidator PropertyValidator { get; set; }

        protected IAcmpSchemaService AcmpSchemaService { get; set; }

        protected IEventAggregator EventAggregator { get; }

        public ICommand SelectCommand { get; }
        public ICommand DeleteCommand { get; }
        public ICommand ScanCommand { get; }
        public ICommand SaveCommand { get; }

        public int SelectedTab
        {
            get => selectedTab;
            set => SetProperty(ref selectedTab, value);
        }

        protected override bool ShouldRefreshOnNavigatingBack => false;

        public virtual void OnScanFinisehd()
        { }

        #region NavigationLogic

        /// <summary>
        /// Order matters: a returning scan result is handled before anything else, and a page
        /// reached with an "Id" loads an existing record rather than creating a new one. Returning
        /// from a select page or after login leaves the current item untouched.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(parameters, "Navigating to");
                base.OnNavigatedTo(parameters);
                if (parameters.TryGetValue("ScanningResult", out IBarcodeScanResult result))
                {
                    if (result.Success)
                    {
                        // actionAfterScan is set only in Scan before navigating to the scanner, so
                        // a successful result is expected only after that path.
                        actionAfterScan(result.Text);
                        RaisePropertyChanged(nameof(Item));
                        OnScanFinisehd();
                    }
                }
                else if (parameters.ContainsKey("Id"))
                {
                    // "CreateDuplicate" together with "Id" copies an existing record instead of
                    // editing it.
                    if (parameters.ContainsKey("CreateDuplicate"))
                    {
                        await OnDuplicate();
                    }
                    else
                    {
                        await OnEdit();
                    }

                    if (parameters.TryGetValue("SelectedTab", out int tab))
                    {
                        SelectedTab = tab;
                    }
                }
                else if (!parameters.ContainsKey("FromSelect") && !parameters.ContainsKey("NavigatedBackAfterLogin"))
                {
                    // "PreserveState" only refreshes bindings and keeps the item being edited.
                    if (parameters.ContainsKey("PreserveState"))
                    {
                        RaisePropertyChanged();
                    }
                    else
                    {
                        // The item is created before OnNew so overrides can fill defaults on it.
                        Item = new T();
                        await OnNew();
                    }
                }
                await Task.CompletedTask;
            }
        }

        protected virtual Task OnNew() => Task.CompletedTask;

        protected virtual Task OnDuplicate() => Task.CompletedTask;

        protected virtual Task OnEdit() => Task.CompletedTask;

        private async Task Scan(Action<string> actionAfterScan)
        {
            // The status is checked again after the request because the user may deny it; without
            // a grant the scanner page is never opened.
            await permissionService.RequestPermissionAsync<CameraPermission>();

            if (await permissionService.CheckPermissionStatusAsync<CameraPermission>() == PermissionStatus.Granted)
            {
                this.actionAfterScan = actionAfterScan;
                await NavigateAsync("Scanner");
            }
        }

        #endregion NavigationLogic

        #region ViewModelLogic

        #region ViewModelExtensions

        /// <summary>
        /// The context objects are rebuilt on every item change so they refer to the current item.
        /// </summary>
        protected override void OnItemChanged()
        {
            base.OnItemChanged();

            SelectContexts = InternalSelectContext;
            DeleteContexts = InternalDeleteContext;
            ScanContexts = InternalScanContext;
        }

        protected override async Task OnDetailsLoaded()
        {
            // Edits are made on a clone, so the loaded record stays unchanged until a save
            // succeeds.
            Item = (T)Item.Clone();

            await base.OnDetailsLoaded();
        }

        #endregion ViewModelExtensions

        #region Properties

        protected abstract TSelectContexts InternalSelectContext { get; }

        protected abstract TDeleteContexts InternalDeleteContext { get; }

        protected abstract TScanContexts InternalScanContext { get; }

        public TSelectContexts SelectContexts
        {
            get => selectContexts;
            set => SetProperty(ref selectContexts, value);
        }

        public TDeleteContexts DeleteContexts
        {
            get => deleteContexts;
            set => SetProperty(ref deleteContexts, value);
        }

        public TScanContexts ScanContexts
        {
            get => scanContexts;
            set => SetProperty(ref scanContexts, value);
        }

        #endregion Properties

        #region SaveCommand

        protected virtual Task BeforeValidation() => Task.CompletedTask;

        protected virtual Task<bool> BeforeSave() => Task.FromResult(true);

        protected virtual void AfterSave() { }

        protected virtual Task AfterSaveAsync() => Task.CompletedTask;

        protected virtual async Task AfterSaveNavigation()
        {
            var parameters = new NavigationParameters
            {
                { "SelectedTab", SelectedTab },
                { "Added", Item.Id }
            };

            await NavigationService.GoBackAsync(parameters);
        }

        protected virtual void OnError() { }

        protected virtual bool Validate() => true;

        /// <summary>
        /// Steps run in a fixed order: subclass preparation, subclass validation, property
        /// validation, BeforeSave veto, store save, then post-save hooks and navigation. Any
        /// failure returns early with the page still open.
        /// </summary>
        private async Task ExecuteSaveCommand()
        {
            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock())
            {
                await BeforeValidation();

                if (!Validate())
                {
                    OnError();
                    return;
                }

                // Only property validation failures show the generic dialog; subclass validation
                // failures are left to OnError.
                if (!PropertyValidator.Validate(this))
                {
                    ShowDialog(TextResources.NotAllFieldsValid, TextResources.Error, TextResources.OK);
                    return;
                }

                var dataStore = DataStoreProvider.GetDataStore<TInfo, ISaveableDataStore<T>>();

                if (!await BeforeSave())
                {
                    return;
                }

                var errorResult = await dataStore.SaveItems(Item);

                if (errorResult.IsError)
                {
                    ShowDialog(errorResult.ToLocalizedString(), TextResources.Error, TextResources.OK);

                    OnError();

                    return;
                }

                AfterSave();

                await AfterSaveAsync();

                // Goes back last, passing the tab and the saved item's Id to the previous page.
                await AfterSaveNavigation();
            }
        }

        #endregion SaveCommand

        #region Validation

        public string Error => string.Empty;

        /// <summary>
        /// Error messages for data binding come per property from the validator; the object-level
        /// error is always empty.
        /// </summary>
        string IDataErrorInfo.this[string columnName] => PropertyValidator.GetErrorMessage(this, columnName);

        #endregion Validation

        private TSelectContexts selectContexts;
        private TDeleteContexts deleteContexts;
        private TScanContexts scanContexts;

        #endregion ViewModelLogic
    }
}
