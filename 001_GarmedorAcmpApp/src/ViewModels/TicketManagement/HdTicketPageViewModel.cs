/*
 * Shows the tickets returned by one saved query and lets the user mark that query as their default
 * for the last-used server and user name. The query id and name come from the navigation
 * parameters or, failing those, from the stored default; with neither, the page shows an alert and
 * navigates back. Once set, queryId gates searching, goes into every search criteria, keys the
 * stored sort choice and is passed to the detail and new-ticket pages. The default entry is read
 * once in the constructor, then kept in step with app settings by ExecuteSetDefaultQuery and
 * SaveDefaultQueryToLastUser, after which InitializeDefaultQuery recomputes IsDefaultQuery.
 */
using Prism.Commands;
using Prism.Navigation;
using System.Windows.Input;
using System;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Libs.Models.Search;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Libs.Services;
using static Garmedor.Acmp.App.Libs.Extensions.ILoggerExtensions;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Services;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement
{
    public class HdTicketPageViewModel : OverviewListViewModel<TicketInfo, Ticket, QuerySearchCriteria>
    {
        private readonly IAppSettings appSettings;
        private readonly IConnectionSettings connectionSettings;
        private readonly NewTicketOrTemplateHandler newTicketOrTemplateHandler;

        /// <summary>
        /// Cached settings entry for the last-used server and user pair, or null when none is
        /// stored.
        /// </summary>
        private UserDefaultQuery defaultQuery;
        /// <summary>
        /// Stays Guid.Empty until OnNavigatedTo assigns it; later navigations keep it, because
        /// parameters are read only while it is empty.
        /// </summary>
        private Guid queryId;
        private string queryName;

        public ICommand SetDefaultQueryCommand { get; }

        public bool IsDefaultQuery { get; private set; }


        public bool SortInverted => base.SortInverted;

        public HdTicketPageViewModel(INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            IAppSettings appSettings,
            IConnectionSettings connectionSettings,
            BaseListDataViewModelOptions<TicketInfo, Ticket, QuerySearchCriteria> options,
            NewTicketOrTemplateHandler newTicketOrTemplateHandler)
            : base(navigationService, hardwareNavigation, options)
        {
            Title = TextResources.Tickets;
            this.appSettings = appSettings;
            this.newTicketOrTemplateHandler = newTicketOrTemplateHandler;

            SetDefaultQueryCommand = new DelegateCommand(() => ExecuteSetDefaultQuery());

            this.connectionSettings = connectionSettings;
            // Both server and user name must match; if several entries match, the first one wins.
            defaultQuery = this.appSettings.UserDefaultQueries.FirstOrDefault(x => x.Username == connectionSettings.LastUsedUserName
                    && x.Server == connectionSettings.LastUsedAcmpServer);
        }


        protected override async Task ExecuteAddItemCommand()
        {
            // The base add command is handed to the handler as a callback, and the handler decides
            // whether and when it runs.
            await newTicketOrTemplateHandler.Handle(() => base.ExecuteAddItemCommand());
        }


        public void InitializeDefaultQuery()
        {
            // True only when a default exists, a query has been loaded, and the two ids are equal.
            IsDefaultQuery = defaultQuery != null && queryId != Guid.Empty && queryId == defaultQuery.QueryId;
            RaisePropertyChanged(nameof(IsDefaultQuery));
        }


        protected override bool ShouldSearch(QuerySearchCriteria criteria)
        {
            // The criteria are ignored: searching depends only on whether a query has been chosen.
            return queryId != Guid.Empty;
        }


        protected override bool IsSearchCriteriaEmpty(QuerySearchCriteria criteria)
        {
            return string.IsNullOrEmpty(criteria.Text);
        }


        protected override QuerySearchCriteria CreateCriteria(string searchText)
        {
            return new QuerySearchCriteria()
            {
                QueryId = queryId,
                Text = searchText
            };
        }


        public void ExecuteSetDefaultQuery()
        {
            // Works as a toggle. If the current query is already the default, the default is
            // removed; otherwise the current query is stored as the new default.
            if (defaultQuery != null
                && defaultQuery.QueryId == queryId)
            {
                // Keeps only entries where the server or the user differs, so every entry for this
                // pair is dropped, including any duplicates.
                appSettings.UserDefaultQueries = appSettings.UserDefaultQueries.Where(x => x.Server != connectionSettings.LastUsedAcmpServer || x.Username != connectionSettings.LastUsedUserName).ToList();
                defaultQuery = null;
            }
            else
            {
                SaveDefaultQueryToLastUser();
            }

            InitializeDefaultQuery();
        }


        public override void LoadSavedSortMethod()
        {
            // The sort choice is stored under the query id's text, so each query remembers its own
            // sort.
            var savedSortMethod = SortMethodService.GetSortMethod(queryId.ToString());

            // The index is checked against the current list because SortMethods can lose the
            // escalation entry. For example, a saved index of 3 with only 3 methods available
            // falls back to the first method.
            if (savedSortMethod != null
                && savedSortMethod.SortMethodId >= 0
                && SortMethods.Count > savedSortMethod.SortMethodId)
            {
                SelectedSortMethod = SortMethods[savedSortMethod.SortMethodId];
                base.SortInverted = savedSortMethod.IsInverted;
            }
            else SelectedSortMethod = this.SortManager.Methods.FirstOrDefault();
        }


        public override void SaveSortMethod()
        {
            var storedSortMethod = new SelectedSortInfo()
            {
                IsInverted = SortInverted,
                SortMethodId = SortMethods.IndexOf(SelectedSortMethod),
                SortMethodTypeName = queryId.ToString()
            };

            SortMethodService.SaveSortMethod(storedSortMethod);
        }


        protected override async Task OnAddItem()
        {
            // The query id and name are passed so the new-ticket page knows which query it was
            // opened from.
            await NavigateAsync(NavigationConsts.Pages.TicketManagement.New, (NavigationConsts.Parameters.Query, new QueryDataInfo() { Id = queryId, Name = queryName }));

            await base.OnAddItem();
        }


        public override void HandleSearchErrorCode(ErrorCode errorCode)
        {
            // A not-found result gets its own query-not-found dialog; every other code goes to the
            // base handling.
            if (errorCode == AcmpResultCode.ErrorElementNotFound)
            {
                ShowDialog(TextResources.QueryNotFound, TextResources.Error, TextResources.OK);
            }
            else base.HandleSearchErrorCode(errorCode);
        }


        /// <summary>
        /// Because this is async void, the caller does not wait. The base navigation handling runs
        /// only after any alert, back navigation or detail navigation above has finished.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (queryId == Guid.Empty)
            {
                if (parameters.TryGetValue(NavigationConsts.Parameters.Query, out QueryDataInfo query) && query != null)
                {
                    queryId = query.Id;
                    queryName = query.Name;
                    // Presets the last executed search to this query with no text.
                    SearchHandler.LastExecutedSearch = CreateCriteria(null);
                }
                else if (defaultQuery != null)
                {
                    queryId = defaultQuery.QueryId;
                    queryName = defaultQuery.QueryName;
                    SearchHandler.LastExecutedSearch = CreateCriteria(null);
                }
                else
                {
                    await UserDialogs.AlertAsync(TextResources.Msg_NoDefaultQuery, TextResources.NoDefaultQuery);
                    // The steps below still run after going back; with queryId still empty,
                    // ShouldSearch stops any search.
                    await NavigationService.GoBackAsync();
                }
            }

            if (queryName != null)
            {
                Title = queryName;
            }

            // A "NavigateTo" id opens that ticket's details right away and passes the query
            // context along.
            if (parameters.TryGetValue("NavigateTo", out Guid idToNavigateTo))
            {
                await NavigateAsync(NavigationConsts.Pages.TicketManagement.Details, (NavigationConsts.Parameters.Id, idToNavigateTo), (NavigationConsts.Parameters.Query, new QueryDataInfo() { Id = queryId, Name = queryName }));
            }


            // The default flag and the sort method are set before the base class handles the
            // navigation.
            InitializeDefaultQuery();
            LoadSavedSortMethod();
            base.OnNavigatedTo(parameters);
        }


        protected override async Task OnItemTapped(TicketInfo item)
        {
            using (Logger.TrackMethod(nameof(OnItemTapped)))
            {
                Logger.LogObject(item, "Tapped Item");

                await NavigateAsync(NavigationConsts.Pages.TicketManagement.Details, (NavigationConsts.Parameters.Id, item.Id), (NavigationConsts.Parameters.Query, new QueryDataInfo() { Id = queryId, Name = queryName }));

                await base.OnItemTapped(item);
            }
        }


        public override List<SortMethod<TicketInfo>> SortMethods
        {
            get
            {
                // The escalation sort is offered only when at least one item has a nonzero
                // escalation level. A null Items counts as none. The method is matched by its
                // localized display name.
                if (Items?.Any(i => i.EscalationLevel != 0) ?? false)
                {
                    return base.SortMethods;
                }
                else
                {
                    return base.SortMethods.Where(s => s.Name != TextResources.Escalation).ToList();
                }
            }
        }


        public void SaveDefaultQueryToLastUser()
        {

            using (Logger.TrackMethod(nameof(SaveDefaultQueryToLastUser)))
            {
                // The list from settings is changed in place and then assigned back to the
                // property.
                List<UserDefaultQuery> newUserDefaultQuery = appSettings.UserDefaultQueries;
                UserDefaultQuery entryToUpdate = newUserDefaultQuery?.FirstOrDefault(d => d.Server == connectionSettings.LastUsedAcmpServer
                    && d.Username == connectionSettings.LastUsedUserName);

                // An existing entry for this server and user is updated instead of adding a second
                // one.
                if (entryToUpdate != null)
                {
                    entryToUpdate.QueryId = queryId;
                    entryToUpdate.QueryName = queryName;
                }
                else
                {
                    entryToUpdate = new UserDefaultQuery()
                    {
                        Server = connectionSettings.LastUsedAcmpServer,
                        Username = connectionSettings.LastUsedUserName,
                        QueryId = queryId,
                        QueryName = queryName
                    };
                    newUserDefaultQuery.Add(entryToUpdate);
                }

                // Caching the entry lets InitializeDefaultQuery report the new default
                // immediately.
                defaultQuery = entryToUpdate;
                appSettings.UserDefaultQueries = newUserDefaultQuery;
            }
        }
    }
}
