/*
 * Fills a Prism dependency-injection container for the app: device services, the app's library
 * services, services that view models use, and the named pages and dialogs the navigation service
 * can open. RegisterAcmpAppLibTypes takes both the registry and a provider over the same
 * container, and it resolves some services while it is still registering others. The order of its
 * lines is therefore a dependency order: a type resolved early can only use what was registered
 * above it. The data stores are built there and handed to one DataStoreProvider, which also holds
 * the search handlers, each named by item type and search criteria type. Several registrations are
 * delegates that resolve their service only when invoked, which lets them be registered before the
 * service they return.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.Assets;
using Garmedor.Acmp.App.Libs.Services.Email;
using Garmedor.Acmp.App.Libs.Services.MasterData;
using Garmedor.Acmp.App.Libs.Services.Queries;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.App.SortManager;
using Garmedor.Acmp.App.ViewModels;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.App.ViewModels.Assets.DetailsMore;
using Garmedor.Acmp.App.ViewModels.Dialogs;
using Garmedor.Acmp.App.ViewModels.Email;
using Garmedor.Acmp.App.ViewModels.FirstSteps;
using Garmedor.Acmp.App.ViewModels.MasterData;
using Garmedor.Acmp.App.ViewModels.MasterData.Companies;
using Garmedor.Acmp.App.ViewModels.MasterData.Contacts;
using Garmedor.Acmp.App.ViewModels.MasterData.CostCenters;
using Garmedor.Acmp.App.ViewModels.MasterData.Departments;
using Garmedor.Acmp.App.ViewModels.MasterData.Locations;
using Garmedor.Acmp.App.ViewModels.Queries;
using Garmedor.Acmp.App.ViewModels.Settings;
using Garmedor.Acmp.App.ViewModels.TicketManagement;
using Garmedor.Acmp.App.ViewModels.TicketManagement.HdTextModules;
using Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets;
using Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets.DetailsMore;
using Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments;
using Garmedor.Acmp.App.ViewModels.TicketManagement.TicketResubmissions;
using Garmedor.Acmp.App.Views;
using Garmedor.Acmp.App.Views.Assets;
using Garmedor.Acmp.App.Views.Assets.DetailsMore;
using Garmedor.Acmp.App.Views.Assets.Edit;
using Garmedor.Acmp.App.Views.Assets.MultiEdit;
using Garmedor.Acmp.App.Views.Dialogs;
using Garmedor.Acmp.App.Views.Email;
using Garmedor.Acmp.App.Views.FirstSteps;
using Garmedor.Acmp.App.Views.MasterData;
using Garmedor.Acmp.App.Views.MasterData.Companies.Edit;
using Garmedor.Acmp.App.Views.MasterData.Contacts;
using Garmedor.Acmp.App.Views.MasterData.Contacts.Edit;
using Garmedor.Acmp.App.Views.MasterData.CostCenters.Edit;
using Garmedor.Acmp.App.Views.MasterData.Departments.Edit;
using Garmedor.Acmp.App.Views.MasterData.Documents;
using Garmedor.Acmp.App.Views.MasterData.Documents.Edit;
using Garmedor.Acmp.App.Views.MasterData.Locations.Edit;
using Garmedor.Acmp.App.Views.MasterData.Select;
using Garmedor.Acmp.App.Views.Queries;
using Garmedor.Acmp.App.Views.Settings;
using Garmedor.Acmp.App.Views.TicketManagement;
using Garmedor.Acmp.App.Views.TicketManagement.DetailsMore;
using Garmedor.Acmp.App.Views.TicketManagement.Edit;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Essentials.DeviceServices;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using ZXing.Mobile;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;

namespace Garmedor.Acmp.App
{
    /// <summary>
    /// Static holder of extension and helper methods with no state of its own, so every effect
    /// lands in the container passed in.
    /// </summary>
    public static class CompositionRoot
    {
        /// <summary>
        /// Maps device-feature interfaces to their implementations as singletons, so each is
        /// created once on first resolve and then reused.
        /// </summary>
        public static void RegisterXamarinEssentialsTypes(IContainerRegistry container)
        {
            container.RegisterSingleton<IMapService, MapService>();
            container.RegisterSingleton<IShareService, ShareService>();
            container.RegisterSingleton<IDialService, DialService>();
            container.RegisterSingleton<IEmailService, EmailService>();
            container.RegisterSingleton<IBrowserService, BrowserService>();
            container.RegisterSingleton<IVibrationService, VibrationService>();
            container.RegisterSingleton<IConnectivityService, ConnectivityService>();
            // The scanner is created right here, at registration, not on first resolve, and every
            // consumer of IMobileBarcodeScanner gets this one object.
            container.RegisterInstance<IMobileBarcodeScanner>(new MobileBarcodeScanner());
            container.RegisterSingleton<IHyperlinkService, HyperlinkService>();
            // Registers the permissions object that CrossPermissions.Current holds at the moment
            // this line runs, not a type to be built later.
            container.RegisterInstance<IPermissions>(CrossPermissions.Current);
        }

        /// <summary>
        /// Asks the user whether to accept an unknown certificate and returns true for Yes and
        /// false for No. The confirm dialog is shown on the main thread through IDevice, while the
        /// calling thread waits on task.Result, so this method returns only after the user has
        /// chosen. The message is the localized text with the certificate's hash string put in by
        /// string.Format.
        /// </summary>
        private static bool GetCertificateCheckApprovel(IContainerProvider provider, X509Certificate certificate)
        {
            // IDevice and IUserDialogs are both resolved at call time, not when the predicate is
            // registered, so they only need to be registered by the time a certificate is checked.
            var task = provider.Resolve<IDevice>().InvokeOnMainThreadAsync(async() =>
                    await provider.Resolve<IUserDialogs>().ConfirmAsync(string.Format(
                        TextResources.Msg_UnknownCertificat, 
                        certificate.GetCertHashString()), 
                        TextResources.UnknownCertificate, 
                        TextResources.Yes, 
                        TextResources.No).ConfigureAwait(false));
            // Result blocks until the dialog task completes; if that task faults, Result throws an
            // AggregateException out to whatever invoked the TrustCertificatePredicate.
            return task.Result;
        }

        /// <summary>
        /// Registers the library services, the data stores and their search handlers. The provider
        /// is used both inside delegates that run later and directly during registration, so every
        /// direct Resolve here needs its whole dependency chain registered above it.
        /// </summary>
        public static void RegisterAcmpAppLibTypes(IContainerRegistry registry, IContainerProvider provider)
        {
            // The predicate captures the provider, so the dialog services are looked up on each
            // check, and each certificate check calls GetCertificateCheckApprovel and waits for
            // the user.
            registry.RegisterInstance(new TrustCertificatePredicate(certificate => GetCertificateCheckApprovel(provider, certificate)));
            
            // When invoked, queues navigation to the login page onto the main thread and returns
            // at once, without waiting for the navigation to finish.
            registry.RegisterInstance(new UnauthentificatedAction(() =>
            {
                provider.Resolve<IDevice>().BeginInvokeOnMainThread(async () =>
                {
                    // The navigation service is taken by the name "PageNavigationService" and not
                    // from the unnamed INavigationService registration.
                    var navigationService = provider.Resolve<INavigationService>("PageNavigationService");
                    // "Nav/Login" opens the NavigationPage key "Nav" with the "Login" page inside
                    // it, both registered in RegisterAcmpAppNavigation; the GoBack parameter, set
                    // to true, travels to the login page's view model.
                    var result = await navigationService.NavigateAsync("Nav/Login", new NavigationParameters {{"GoBack", true}}, true).ConfigureAwait(false);
                    // A failed navigation does not throw here; its exception only goes to the
                    // logger.
                    if (!result.Success)
                        provider.Resolve<ILogger>().LogException(result.Exception);
                });
            }));
           
            registry.RegisterSingleton<ICachingSettingsService, CachingSettingsService>();

            registry.RegisterSingleton<ISicsClientFactory, SicsClientFactory>();  
            registry.RegisterSingleton<Interfaces.IAcmpService, Services.AppAcmpService>();

            // The delegate resolves ILoginCachingService only when called, which is why it can be
            // registered here although that service is registered further down.
            registry.RegisterInstance(new GetCachingService(() => provider.Resolve<ILoginCachingService>()));
            // Same deferral for ICommandVersionService, which is registered below, after the
            // helpdesk settings.
            registry.RegisterInstance(new GetCommandVersionService(() => provider.Resolve<ICommandVersionService>()));

            registry.RegisterSingleton<IClearCacheService, Services.ClearCacheService>();
            registry.RegisterSingleton<ICacheListService, CacheListService>();

            // Register without Singleton: each resolve of IAcmpItemKindsService builds a new
            // instance.
            registry.Register<IAcmpItemKindsService, AcmpItemKindsService>();
            
            // This registration is bound to the interface. The next line resolves that same
            // interface singleton.
            registry.RegisterSingleton<ILoginCachingService, LoginCachingService>();
            // Resolves the ILoginCachingService singleton immediately and adds it as an
            // IClearableCache named after LoginCachingService's full name, so a cache-clearing
            // service can find every named IClearableCache.
            registry.RegisterClearableCache<ILoginCachingService, LoginCachingService>(provider);
            
            registry.RegisterSingleton<IThemeService, ThemeService>();
            // IDevice is used by the certificate dialog and the unauthenticated action above;
            // those delegates resolve it only when they run, after this line has registered it.
            registry.RegisterSingleton<IDevice, Libs.Services.Device>();
         
            #region Useable Schema Services
            registry.RegisterSingleton<IAcmpSchemaService, Libs.Services.PublicApiSchema.AcmpSchemaService>();
            #endregion

            registry.RegisterSingleton<IAppLinkService, AppLinkService>();
            registry.RegisterSingleton<ILoginService, LoginService>();

            // RightsProvider is mapped as a singleton under its own type and under three
            // interfaces, so consumers asking for rights or visibility checks through any of them
            // get a RightsProvider; each line is its own singleton registration.
            registry.RegisterSingleton<RightsProvider>();
            registry.RegisterSingleton<IRightGuard, RightsProvider>();
            registry.RegisterSingleton<IRightsProvider, RightsProvider>();
            registry.RegisterSingleton<IVisibilityGuard, RightsProvider>();
            
            registry.RegisterSingleton<IAcmpSettingsProvider, AcmpSettingsProvider>();

            registry.RegisterSingleton<IHelpdeskSettings, HelpdeskSettings>();
            registry.RegisterSingleton<IMasterDataSettingsService, MasterDataSettingsService>();
            
            // Like the login cache: the IHelpdeskSettings singleton is resolved now and added as a
            // named IClearableCache. Its own dependencies must be registered before this line.
            registry.RegisterClearableCache<IHelpdeskSettings, HelpdeskSettings>(provider);
            // This registration is what the GetCommandVersionService delegate above returns when
            // it is invoked.
            registry.RegisterSingleton<ICommandVersionService, CommandVersionService>();

            registry.RegisterSingleton<IVolatileAppStorage, VolatileAppStorage>();
            
            // Registered here and again by RegisterNavigationPathProvider further down, which also
            // resolves it at once.
            registry.RegisterSingleton<INavigationPathProvider, NavigationPathProvider>();
            
            // Transient: every resolve of IActivityState gives a fresh ActivityState.
            registry.Register<IActivityState, ActivityState>();

            // One sort manager per list item type; a consumer asks for ISortManager<T> with the
            // type of the items it shows, for example ISortManager<TicketInfo> yields
            // TicketSortManager.
            registry.RegisterSingleton<ISortManager<ContactInfo>, ContactSortManager>();
            registry.RegisterSingleton<ISortManager<TicketInfo>, TicketSortManager>();
            registry.RegisterSingleton<ISortManager<AssigneeInfo>, AssigneeSortManager>();
            registry.RegisterSingleton<ISortManager<AssetCollectionInfo>,AssetCollectionSortManager>();
            registry.RegisterSingleton<ISortManager<MasterDataContactLink>,MasterDataLinkSortManager>();
            registry.RegisterSingleton<ISortManager<AssetInfo>, AssetSortManager>();
            registry.RegisterSingleton<ISortManager<AssetTypeInfo>, AssetTypeSortManager>();
            registry.RegisterSingleton<ISortManager<CompanyInfo>, CompanySortManager>();
            registry.RegisterSingleton<ISortManager<ContractInfo>, ContractSortManager>();
            registry.RegisterSingleton<ISortManager<CostCenterInfo>, CostCenterSortManager>();
            registry.RegisterSingleton<ISortManager<DepartmentInfo>, DepartmentSortManager>();
            registry.RegisterSingleton<ISortManager<LocationInfo>, LocationSortManager>();
            registry.RegisterSingleton<ISortManager<QueryDataInfo>, QuerySortManager>();
            registry.RegisterSingleton<ISortManager<TicketCommentInfo>, TicketCommentSortManager>();
            registry.RegisterSingleton<ISortManager<TicketTextModuleInfo>, TicketTextModuleSortManager>();
            registry.RegisterSingleton<ISortManager<AssetLinkInfo>, AssetLinkSortManager>();
            registry.RegisterSingleton<ISortManager<Email>, EmailSortManager>();
            registry.RegisterSingleton<ISortManager<TicketAttachmentInfo>, TicketAttachmentSortManager>();
            registry.RegisterSingleton<ISortManager<TicketWorkingTime>, TicketWorkingTimeSortManager>();
            registry.RegisterSingleton<ISortManager<TicketCost>, TicketCostSortManager>();
            registry.RegisterSingleton<ISortManager<TicketTemplate>, TicketTemplateSortManager>();
            registry.RegisterSingleton<ISortMethodService, SortMethodService>();
            
            // The call forces the navigation path provider to be created at this point, so its
            // constructor dependencies come from the registrations above this line.
            RegisterNavigationPathProvider(registry, provider);
     
            registry.RegisterSingleton<ILaunchService, LaunchService>();

            // Built by hand, which gives the helpers below the concrete DataStoreProvider with its
            // Register and RegisterSearchHandler methods; ILogger must already be in the container
            // when this line runs.
            var searchProvider = new DataStoreProvider(provider.Resolve<ILogger>());
            
            // The same object is registered under three interfaces, so stores and handlers added
            // to it below are visible through each of them.
            registry.RegisterInstance<IDataStoreProvider>(searchProvider);
            registry.RegisterInstance<ISearchHandlerProvider>(searchProvider);
            registry.RegisterInstance<IDataStoreAndSearchProvider>(searchProvider);

            registry.RegisterSingleton<IDataStoreCacheFactory, DataStoreCacheFactory>();

            // Assets, tickets and several ticket details go through RegisterDataStore without the
            // generic text-search handler; the handlers for assets and tickets are added further
            // down, by criteria type.
            registry.RegisterDataStore<AssetInfo, AssetDataStore>(provider, searchProvider);

            // Each of these types gets a TextSearchCriteria handler built by
            // TextSearchHandlerFactory, in addition to its data store.
            registry.RegisterDataStoreWithTextSearch<AssetTypeInfo, AssetTypeDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<AssetCollectionInfo, AssetCollectionDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<CompanyInfo, CompanyDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<ContactInfo, ContactDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<ContractInfo, ContractDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<CostCenterInfo, CostCenterDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<DepartmentInfo, DepartmentDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<QueryDataInfo, HdQueryDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<LocationInfo, LocationDataStore>(provider, searchProvider);

            registry.RegisterDataStoreWithTextSearch<AssigneeInfo, AssigneeDataStore>(provider, searchProvider);
            registry.RegisterDataStoreWithTextSearch<TicketTextModuleInfo, HdTextModuleDataStore>(provider, searchProvider);
            
            registry.RegisterDataStore<TicketInfo, HdTicketDataStore>(provider, searchProvider);
            registry.RegisterDataStore<TicketResubmissionWrapper, TicketResubmissionsDataStore>(provider, searchProvider);
            registry.RegisterDataStore<TicketCommentInfo, HdTicketCommentDataStore>(provider, searchProvider);
            // Asset document links are served by the generic DetailProxyDataStore over Asset and
            // AssetDocumentLink, not by a store class of their own.
            registry.RegisterDataStore<AssetDocumentLinkInfo, DetailProxyDataStore<Asset, AssetDocumentLink>>(provider, searchProvider);
            // TicketWorkingTimeDataStore is used for both TicketWorkingTimeWrapper and
            // TicketWorkingTime; each call registers the store type as a singleton and adds the
            // resolved store under its own item type.
            registry.RegisterDataStore<TicketWorkingTimeWrapper, TicketWorkingTimeDataStore>(provider, searchProvider);
            registry.RegisterDataStore<TicketWorkingTime, TicketWorkingTimeDataStore>(provider, searchProvider);
            registry.RegisterDataStore<TicketCost, TicketCostDataStore>(provider, searchProvider);
            
            registry.RegisterDataStoreWithTextSearch<Email, EmailDataStore>(provider, searchProvider);
            registry.RegisterDataStore<TicketAttachmentInfo, TicketAttachmentDataStore>(provider, searchProvider);
            
            registry.RegisterDataStore<Document, DocumentDataStore>(provider, searchProvider);

            registry.RegisterDataStoreWithTextSearch<TicketTemplate, TicketTemplateDataStore>(provider, searchProvider);
            
            // Each handler is named by its item type and criteria type, and the factory delegate
            // resolves the handler only when a search asks for it.
            searchProvider.RegisterSearchHandler<AssetInfo, AssetSearchCriteria>(() => provider.Resolve<AssetSearchHandler>());
            searchProvider.RegisterSearchHandler<AssetLinkInfo, TicketAssetSearchCriteria>(() => provider.Resolve<LinkedAssetSearchHandler>());
            // TicketInfo gets four handlers here, one per criteria type, so a ticket search with
            // TicketSearchCriteria and one with QuerySearchCriteria can reach different handlers;
            // TicketAssetSearchCriteria also appears at the AssetLinkInfo line above, paired with
            // a different item type.
            searchProvider.RegisterSearchHandler<TicketInfo, TicketLinksSearchCriteria>(() => provider.Resolve<LinkedTicketsSearchHandler>());
            searchProvider.RegisterSearchHandler<TicketInfo, TicketSearchCriteria>(() => provider.Resolve<TicketSearchHandler>());
            searchProvider.RegisterSearchHandler<TicketInfo, QuerySearchCriteria>(() => provider.Resolve<TicketQuerySearchHandler>());
            searchProvider.RegisterSearchHandler<TicketInfo, TicketAssetSearchCriteria>(() => provider.Resolve<TicketAssetSearchHandler>());
            searchProvider.RegisterSearchHandler<TicketAttachmentInfo, TicketAttachmentSearchCriteria>(() => provider.Resolve<TicketAttachmentSearchHandler>());
            searchProvider.RegisterSearchHandler<TicketCommentInfo, TicketCommentSearchCriteria>(() => provider.Resolve<TicketCommentSearchHandler>());
            // Email already received a TextSearchCriteria handler from
            // RegisterDataStoreWithTextSearch above; this line adds EmailSearchHandler for the
            // same item and criteria pair, so which one runs depends on how DataStoreProvider
            // treats a repeated registration.
            searchProvider.RegisterSearchHandler<Email, TextSearchCriteria>(() => provider.Resolve<EmailSearchHandler>());
            searchProvider.RegisterSearchHandler<TicketWorkingTime, TicketWorkingTimeSearchCriteria>(() => provider.Resolve<TicketWorkingTimeSearchHandler>());
            searchProvider.RegisterSearchHandler<TicketCost, TicketCostSearchCriteria>(() => provider.Resolve<TicketCostSearchHandler>());

            // Transient registrations: each resolve creates a new factory or handler.
            registry.Register<AssetsListViewModelFactory>();
            registry.Register<NewTicketOrTemplateHandler>();
        }

        /// <summary>
        /// Registers the navigation path provider as a singleton and resolves it at once, so it
        /// exists before the data stores and search handlers are set up. The returned instance is
        /// dropped here, and the container keeps it as the singleton.
        /// </summary>
        private static void RegisterNavigationPathProvider(IContainerRegistry registry, IContainerProvider provider)
        {
            registry.RegisterSingleton<INavigationPathProvider, NavigationPathProvider>();
            provider.Resolve<INavigationPathProvider>();
        }

        /// <summary>
        /// Registers a generic text-search handler for TInfo under TextSearchCriteria, then the
        /// data store, both with the same version. The handler delegate resolves
        /// TextSearchHandlerFactory only when a search needs it, and the captured version goes to
        /// Create and to the provider. No call in this class passes a version, so every store and
        /// handler here uses 0.
        /// </summary>
        private static void RegisterDataStoreWithTextSearch<TInfo, TDataStore>(this IContainerRegistry registry, IContainerProvider provider, DataStoreProvider dataStoreProvider, int version = 0) where TInfo : AcmpData where TDataStore : IDataStore 
        {
            dataStoreProvider.RegisterSearchHandler<TInfo, TextSearchCriteria>(() => provider.Resolve<TextSearchHandlerFactory>().Create<TInfo>(version), version);
            registry.RegisterDataStore<TInfo,TDataStore>(provider, dataStoreProvider, version);
        }

        /// <summary>
        /// Registers TDataStore as a singleton, resolves it immediately and hands that instance to
        /// the DataStoreProvider under TInfo and version. Because of the immediate resolve, each
        /// store's constructor dependencies must be registered before its line runs;
        /// AssetDataStore, for example, is built at the AssetInfo call, before any search handler
        /// is added.
        /// </summary>
        private static void RegisterDataStore<TInfo, TDataStore>(this IContainerRegistry registry, IContainerProvider provider, DataStoreProvider dataStoreProvider, int version = 0) where TInfo : AcmpData where TDataStore : IDataStore
        {
            registry.RegisterSingleton<TDataStore>();
            dataStoreProvider.Register<TInfo>(provider.Resolve<TDataStore>(), version);
        }

        /// <summary>
        /// Resolves the TService singleton now and adds it as an IClearableCache named by
        /// typeof(T).FullName. The name keeps different caches from clashing, so each type can
        /// appear only once.
        /// </summary>
        private static void RegisterClearableCache<TService, T>(this IContainerRegistry registry, IContainerProvider provider) where T: TService, IClearableCache
        {
            // The cast is checked at run time: the constraint makes T an IClearableCache, but the
            // object resolved for TService is whatever the container maps TService to, and if that
            // object is not an IClearableCache the cast throws InvalidCastException.
            registry.RegisterInstance<IClearableCache>((IClearableCache)provider.Resolve<TService>(), typeof(T).FullName);
        }

        /// <summary>
        /// Registers app-level services used by view models and pages. Only IDialogServiceEx and
        /// IUserDialogs are guarded by IsRegistered: for them a registration made earlier is kept,
        /// and the defaults below apply only when none exists yet.
        /// </summary>
        public static void RegisterAcmpAppTypes(IContainerRegistry container)
        {
            container.RegisterSingleton<IPrerequisites, AppPrerequisites>();
            
            container.RegisterSingleton<IDashboardService, DashboardService>();
            
            if (!container.IsRegistered<IDialogServiceEx>())
            {
                container.RegisterSingleton<IDialogServiceEx, DialogServiceEx>();
            }
            
            if (!container.IsRegistered<IUserDialogs>())
            {
                // UserDialogs.Instance is read once here, and that same object is returned for
                // every IUserDialogs resolve, including the certificate dialog in
                // GetCertificateCheckApprovel.
                container.RegisterInstance<IUserDialogs>(UserDialogs.Instance);
            }

            container.RegisterSingleton<IAssetCustomFieldService, AssetCustomFieldService>();
            container.RegisterSingleton<ITicketCustomFieldService, TicketCustomFieldService>();
            container.RegisterSingleton<IContactCustomFieldService, ContactCustomFieldService>();
            // The factory is a singleton, while IBasePropertyValidator itself is registered
            // transient on the next line, so each direct resolve of the validator interface gives
            // a new BasePropertyValidator.
            container.RegisterSingleton<IFactory<IBasePropertyValidator>, Factory<IBasePropertyValidator, BasePropertyValidator>>();
            container.Register<IBasePropertyValidator, BasePropertyValidator>();

            container.RegisterSingleton<IAppStateService, AppStateService>();
        }
        
        /// <summary>
        /// Maps string keys to pages, most with their view models, and registers dialogs by name.
        /// Callers navigate by the key, not by the type name: SelectCompaniesPage is reached as
        /// "SelectCompanie" and DuplicateDepartmentPage as "DuplicateDeparment", and a path such as
        /// "Nav/Login" nests page keys in order.
        /// </summary>
        public static void RegisterAcmpAppNavigation(IContainerRegistry container)
        {
            // "Nav" is a plain NavigationPage with no view model; it is the outer page in paths
            // such as "Nav/Login" used by the unauthenticated action.
            container.RegisterForNavigation<NavigationPage>("Nav");
            container.RegisterForNavigation<HamburgerNavigationPage, HamburgerNavigationPageViewModel>("Menu");
            container.RegisterForNavigation<Scanner, ScannerViewModel>("Scanner");
            container.RegisterForNavigation<LoginPage, LoginPageViewModel>("Login");
            container.RegisterForNavigation<DashboardPage, DashboardPageViewModel>("Dashboard");
                                    
            container.RegisterForNavigation<AssetsPage, AssetsPageViewModel>("Assets");
            container.RegisterForNavigation<AssetTypesPage, AssetTypesPageViewModel>("AssetTypes");
            container.RegisterForNavigation<AssetTypeOrdinatedFieldsPage, AssetTypeOrdinatedFieldsPageViewModel>("AssetTypeOrdinatedFields");
            container.RegisterForNavigation<AssetCollectionsPage, AssetCollectionsPageViewModel>("AssetCollections");
            container.RegisterForNavigation<AssetLinksPage, AssetDetailsLinksPageViewModel>("AssetLinks");

            container.RegisterForNavigation<ContactsPage, ViewModels.MasterData.Contacts.ContactsPageViewModel>("Contacts");            
            container.RegisterForNavigation<CostCentersPage, CostCentersPageViewModel>("CostCenters");
            container.RegisterForNavigation<EditCostCenterPage, ViewModels.MasterData.CostCenters.EditCostCenterPageViewModel>("EditCostCenter");
            container.RegisterForNavigation<NewCostCenterPage, ViewModels.MasterData.CostCenters.NewCostCenterPageViewModel>("NewCostCenter");
            container.RegisterForNavigation<DuplicateCostCenterPage, ViewModels.MasterData.CostCenters.DuplicateCostCenterPageViewModel>("DuplicateCostCenter");
            container.RegisterForNavigation<DepartmentsPage, ViewModels.MasterData.Departments.DepartmentsPageViewModel>("Departments");
            container.RegisterForNavigation<Views.MasterData.Locations.LocationsPage, ViewModels.MasterData.Locations.LocationsPageViewModel>("Locations");
            container.RegisterForNavigation<ContractsPage, ContractsPageViewModel>("Contracts");
            container.RegisterForNavigation<CompaniesPage, ViewModels.MasterData.Companies.CompaniesPageViewModel>("Companies");
            
            container.RegisterForNavigation<Views.Queries.QueriesPage, ViewModels.Queries.HDQueriesPageViewModel>("HelpdeskQueries");
            
            container.RegisterForNavigation<SettingsPage, SettingsPageViewModel>("Settings");
            container.RegisterForNavigation<InterfaceSettingsPage, InterfaceSettingsPageViewModel>("InterfaceSettings");
            container.RegisterForNavigation<LoggingSettingsPage, LoggingSettingsPageViewModel>("LoggingSettings");
            container.RegisterForNavigation<LoginInformationSettingsPage, LoginInformationSettingsPageViewModel>("LoginInformationSettings");
            container.RegisterForNavigation<SecuritySettingsPage, SecuritySettingsPageViewModel>("SecuritySettings");       

            container.RegisterForNavigation<DeveloperSettingsPage, DeveloperSettingsPageViewModel>("DeveloperSettings");    
                     
            container.RegisterForNavigation<AboutPage, AboutPageViewModel>("About");
            container.RegisterForNavigation<SupportPage, SupportPageViewModel>("Support");
            // Privacy is registered without a view model, like "Nav".
            container.RegisterForNavigation<PrivacyPage>("Privacy");
            container.RegisterForNavigation<LicensePage, LicensePageViewModel>("License");
            
            container.RegisterForNavigation<AssetDetailsPage, AssetDetailsPageViewModel>("AssetDetails");
            container.RegisterForNavigation<AssetDetailsDocumentsPage, AssetDetailsDocumentsPageViewModel>("AssetDocuments");
            container.RegisterForNavigation<AssetDetailsTicketsPage, AssetDetailsTicketsPageViewModel>("AssetTickets");
            container.RegisterForNavigation<AssetTypeDetailsPage, AssetTypeDetailsPageViewModel>("AssetTypeDetails");
            container.RegisterForNavigation<AssetCollectionDetailsPage, AssetCollectionDetailsPageViewModel>("AssetCollectionDetails");
            
            container.RegisterForNavigation<ContactDetailsPage, ViewModels.MasterData.Contacts.ContactDetailsPageViewModel>("ContactDetails");
            container.RegisterForNavigation<Views.MasterData.CostCenterDetailsPage, ViewModels.MasterData.CostCenterDetailsPageViewModel>("CostCenterDetails");
            container.RegisterForNavigation<Views.MasterData.Departments.Edit.NewDepartmentPage, ViewModels.MasterData.Departments.NewDepartmentPageViewModel>("NewDepartment");
            container.RegisterForNavigation<Views.MasterData.DepartmentDetailsPage, ViewModels.MasterData.Departments.DepartmentDetailsPageViewModel>("DepartmentDetails");
            container.RegisterForNavigation<Views.MasterData.Departments.Edit.EditDepartmentPage, ViewModels.MasterData.Departments.EditDepartmentPageViewModel>("EditDepartment");
            container.RegisterForNavigation<Views.MasterData.Departments.Edit.DuplicateDepartmentPage, ViewModels.MasterData.Departments.DuplicateDepartmentPageViewModel>("DuplicateDeparment");
            container.RegisterForNavigation<Views.MasterData.Locations.LocationDetailsPage, ViewModels.MasterData.Locations.LocationDetailsPageViewModel>("LocationDetails");
            container.RegisterForNavigation<ContractDetailsPage, ViewModels.MasterData.ContractDetailsPageViewModel>("ContractDetails");
            container.RegisterForNavigation<CompanyDetailsPage, ViewModels.MasterData.Companies.CompanyDetailsPageViewModel>("CompanyDetails");
            container.RegisterForNavigation<NewCompanyPage, ViewModels.MasterData.Companies.NewCompanyPageViewModel>("NewCompany");
            container.RegisterForNavigation<DuplicateCompanyPage, ViewModels.MasterData.Companies.DuplicateCompanyPageViewModel>("DuplicateCompany");
            container.RegisterForNavigation<EditCompanyPage, ViewModels.MasterData.Companies.EditCompanyPageViewModel>("EditCompany");
            container.RegisterForNavigation<MasterDataContactLinkPage, MasterDataContactLinkPageViewModel>("SelectMembersOrContacts");
            
            container.RegisterForNavigation<Views.MasterData.Documents.DocumentDetailsPage, ViewModels.MasterData.Documents.DocumentDetailsPageViewModel>("DocumentDetails");
            container.RegisterForNavigation<Views.MasterData.Documents.Edit.EditDocumentPage, ViewModels.MasterData.Documents.EditDocumentPageViewModel>("EditDocument");
            container.RegisterForNavigation<NewDocumentPage, ViewModels.MasterData.Documents.NewDocumentPageViewModel>("NewDocument");
            
            container.RegisterForNavigation<EmailsPage, EmailsPageViewModel>("Emails");
            container.RegisterForNavigation<EmailDetailsPage, EmailDetailsPageViewModel>("EmailDetails");

            // The select pages for collections, contacts, departments, cost centers and contracts
            // share the generic SelectMasterDataViewModel, closed over the list item type and the
            // full entity type; locations, companies and assignees use view models of their own.
            container.RegisterForNavigation<SelectAssetCollectionsPage, SelectMasterDataViewModel<AssetCollectionInfo, AssetCollection>>("SelectAssetCollection");
            container.RegisterForNavigation<SelectContactsPage, SelectMasterDataViewModel<ContactInfo, Contact>>("SelectContact");
            container.RegisterForNavigation<SelectLocationsPage, ViewModels.MasterData.Locations.SelectLocationViewModel>("SelectLocation");
            container.RegisterForNavigation<SelectDepartmentsPage, ViewModels.MasterData.SelectMasterDataViewModel<DepartmentInfo, Department>>("SelectDepartment");
            container.RegisterForNavigation<SelectCostCentersPage, ViewModels.MasterData.SelectMasterDataViewModel<CostCenterInfo, CostCenter>>("SelectCostCenter");
            container.RegisterForNavigation<SelectCompaniesPage, ViewModels.MasterData.SelectCompanyViewModel>("SelectCompanie");
            container.RegisterForNavigation<SelectContractsPage, ViewModels.MasterData.SelectMasterDataViewModel<ContractInfo, Contract>>("SelectContract");
            container.RegisterForNavigation<SelectAssigneesPage, ViewModels.MasterData.SelectAssigneeViewModel>("SelectAssignee");
            container.RegisterForNavigation<SelectRecipientPage, ViewModels.TicketManagement.Tickets.SelectRecipientViewModel>("SelectRecipient");
            container.RegisterForNavigation<SelectUsersPage, ViewModels.TicketManagement.Tickets.SelectUsersViewModel>("SelectUser");
            
            container.RegisterForNavigation<PrivacyPolicyPage, PrivacyPolicyPageViewModel>("PrivacyPolicy");
            container.RegisterForNavigation<ScanLoginPage, ScanLoginPageViewModel>("ScanLogin");
            
            container.RegisterForNavigation<NewAssetPage, NewAssetPageViewModel>("NewAsset");
            container.RegisterForNavigation<EditAssetPage, EditAssetViewModel>("EditAsset");
            container.RegisterForNavigation<MultiEditAssetPage, MultiEditAssetViewModel>("MultiEditAsset");
            container.RegisterForNavigation<DuplicateAssetPage, DuplicateAssetViewModel>("DuplicateAsset");
            container.RegisterForNavigation<LendAssetPage, LendAssetPageViewModel>("LendAsset");
            container.RegisterForNavigation<ReturnAssetPage, ReturnAssetPageViewModel>("ReturnAsset");
            container.RegisterForNavigation<NewLocationPage, ViewModels.MasterData.Locations.NewLocationPageViewModel>("NewLocation");
            container.RegisterForNavigation<DuplicateLocationPage, ViewModels.MasterData.Locations.DuplicateLocationPageViewModel>("DuplicateLocation");
            container.RegisterForNavigation<EditLocationPage, ViewModels.MasterData.Locations.EditLocationPageViewModel>("EditLocation");
            container.RegisterForNavigation<NewContactPage, ViewModels.MasterData.Contacts.NewContactPageViewModel>("NewContact");
            container.RegisterForNavigation<DuplicateContactPage, ViewModels.MasterData.Contacts.DuplicateContactViewModel>("DuplicateContact");
            container.RegisterForNavigation<EditContactPage, ViewModels.MasterData.Contacts.EditContactPageViewModel>("EditContact");
            
            container.RegisterForNavigation<HdTicketPage, HdTicketPageViewModel>("Tickets");
            
            container.RegisterForNavigation<HdTicketDetailsPage, ViewModels.TicketManagement.Tickets.HdTicketDetailsPageViewModel>("TicketDetails");
            container.RegisterForNavigation<HdTicketsSearchPage, HdTicketsSearchPageViewModel>("Search");
            
            container.RegisterForNavigation<HdNewTicketCommentPage, ViewModels.TicketManagement.TicketComments.NewTicketCommentPageViewModel>("NewTicketComment");
            
            // HtmlEditorAsSave and HtmlEditorAsOk are different page classes bound to the same
            // HtmlEditorPageViewModel type, so the key chosen picks the page.
            container.RegisterForNavigation<HtmlEditorAsSavePage, ViewModels.TicketManagement.Tickets.HtmlEditorPageViewModel>("HtmlEditorAsSave");
            container.RegisterForNavigation<HtmlEditorAsOkPage, ViewModels.TicketManagement.Tickets.HtmlEditorPageViewModel>("HtmlEditorAsOk");
            
            container.RegisterForNavigation<NewTicketPage, ViewModels.TicketManagement.Tickets.NewTicketPageViewModel>("NewTicket");
            container.RegisterForNavigation<EditTicketPage, ViewModels.TicketManagement.Tickets.EditTicketPageViewModel>("EditTicket");
            container.RegisterForNavigation<CloseTicketPage, ViewModels.TicketManagement.Tickets.CloseTicketPageViewModel>("CloseTicket");
            
            container.RegisterForNavigation<CloseTicketCommentPage, ViewModels.TicketManagement.TicketComments.CloseTicketCommentPageViewModel>("EditCloseTicketComment");
            container.RegisterForNavigation<HdTicketCommentDetailsPage, ViewModels.TicketManagement.TicketComments.HdTicketCommentDetailsPageViewModel>("TicketCommentDetails");

            container.RegisterForNavigation<SelectTicketMergePage, ViewModels.TicketManagement.Tickets.SelectTicketMergePageViewModel>("SelectTicketMerge");
            container.RegisterForNavigation<SelectTicketAttachmentsPage, ViewModels.TicketManagement.Tickets.SelectTicketAttachmentsPageViewModel>("SelectTicketAttachments");
            container.RegisterForNavigation<MergeTicketDetailsPage, ViewModels.TicketManagement.Tickets.MergeTicketDetailsPageViewModel>("MergeTicketDetails");

            container.RegisterForNavigation<TicketDetailsAssetsPage, ViewModels.TicketManagement.Tickets.DetailsMore.TicketDetailsAssetsPageViewModel>("TicketAssets");
            container.RegisterForNavigation<TicketDetailsTicketsPage, ViewModels.TicketManagement.Tickets.DetailsMore.TicketDetailsTicketsPageViewModel>("LinkedTickets");
            container.RegisterForNavigation<TicketDetailsAttachmentsPage, ViewModels.TicketManagement.Tickets.DetailsMore.TicketDetailsAttachmentsPageViewModel>("TicketAttachments");
            container.RegisterForNavigation<TicketAttachmentDetailsPage, ViewModels.TicketManagement.Tickets.TicketAttachmentDetailsPageViewModel>("TicketAttachmentDetails");

            container.RegisterForNavigation<TicketDetailsWorkingTimesPage, ViewModels.TicketManagement.Tickets.DetailsMore.TicketDetailsWorkingTimesPageViewModel>("TicketWorkingTimes");
            container.RegisterForNavigation<TicketWorkingTimeDetailsPage, ViewModels.TicketManagement.Tickets.TicketWorkingTimeDetailsPageViewModel>("TicketWorkingTimeDetails");
            container.RegisterForNavigation<NewWorkingTimesPage, ViewModels.TicketManagement.Tickets.NewWorkingTimesPageViewModel>("NewWorkingTimes");

            container.RegisterForNavigation<TicketDetailsCostsPage, ViewModels.TicketManagement.Tickets.DetailsMore.TicketDetailsCostPageViewModel>("TicketCosts");
            container.RegisterForNavigation<TicketCostDetailsPage, ViewModels.TicketManagement.Tickets.TicketCostDetailsPageViewModel>("TicketCostDetails");
            container.RegisterForNavigation<NewTicketCostPage, ViewModels.TicketManagement.Tickets.NewTicketCostPageViewModel>("NewTicketCost");
            
            container.RegisterForNavigation<TicketTemplatesListPage, ViewModels.TicketManagement.Tickets.TicketTemplatesListViewModel>("TicketTemplates");

            container.RegisterForNavigation<HdTextModulesPage, HdTextModulesPageViewModel>("TextModules");
            container.RegisterForNavigation<HdTextModuleDetailsPage, HdTextModuleDetailsPageViewModel>("TextModulesDetails");
            
            container.RegisterForNavigation<NewTicketResubmissionPage, NewTicketResubmissionPageViewModel>("NewResubmission");
            
            // Dialogs are registered by name for Prism's dialog service, not for page navigation,
            // and are opened by these names, such as "Multiselect".
            container.RegisterDialog<MultiselectDialogView, MultiselectDialogViewModel>("Multiselect");
            container.RegisterDialog<CallContactDialogView, CallContactDialogViewModel>("CallContactDialog");
            // The key "Singleselect" opens the sorting mode dialog.
            container.RegisterDialog<SortingModeDialogView, SortingmodeDialogViewModel>("Singleselect");
            container.RegisterDialog<MultiProgressDialogView, MultiProgressDialogViewModel>("MultiProgressDialog");
            container.RegisterDialog<ResponsibilityDialogView, ResponsibilityDialogViewModel>("ResponsibilityDialog");
            
            // The key "MultipleErrorPage" opens ExtendedInformationDisplayPage.
            container.RegisterForNavigation<ExtendedInformationDisplayPage, ExtendedInformationDisplayPageViewModel>("MultipleErrorPage");
            
        }
        
    }
}
