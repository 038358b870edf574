/*
 * Lists ticket text modules in a sectioned, searchable view and can hand a chosen module back to
 * the page that navigated here. A module arrives either as a "TextModule" navigation parameter or
 * as the first selected item in multi-select mode. Both paths go through ReturnTextModule, which
 * loads the full TicketTextModule when only the info is held and then navigates back with it.
 * Tapping an item opens its details page by id.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Common;
using Prism.Navigation;
using Garmedor.Acmp.App.Libs.Extensions;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.HdTextModules
{
    public class HdTextModulesPageViewModel : SectionedOverviewListViewModel<TicketTextModuleInfo, TicketTextModule, TextSearchCriteria>
    {
        public HdTextModulesPageViewModel(INavigationService navigationService, IHardwareNavigation hardwareNavigation, BaseListDataViewModelOptions<TicketTextModuleInfo, TicketTextModule, TextSearchCriteria> options)
            : base(navigationService, hardwareNavigation, options)
        {
        }

        protected override bool IsSearchCriteriaEmpty(TextSearchCriteria criteria)
        {
            // Only null or empty text counts as empty; whitespace is kept as a search term.
            return string.IsNullOrEmpty(criteria.Text);
        }

        protected override bool ShouldSearch(TextSearchCriteria criteria)
        {
            // Every criteria value triggers a search, including empty ones.
            return true;
        }

        protected override TextSearchCriteria CreateCriteria(string searchText)
        {
            return new TextSearchCriteria { Text = searchText };
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("TextModule"))
            {
                // A module passed in is sent back to the previous page before the base handler and
                // any refresh run.
                await ReturnTextModule((TicketTextModuleInfo)parameters["TextModule"]);
            }

            base.OnNavigatedTo(parameters);

            // Data is loaded only when the list is empty, so a filled list is kept as it is.
            if (Items.Count == 0)
            {
                await Refresh();
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Both keys are added with null values only when missing, so existing values pass
            // through unchanged to the base handler.
            if (!parameters.ContainsKey("TextModule"))
                parameters.Add("TextModule", null);
            if (!parameters.ContainsKey("PreserveState"))
                parameters.Add("PreserveState", null);
            base.OnNavigatedFrom(parameters);
        }

        protected override async Task OnItemTapped(TicketTextModuleInfo item)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");
                await NavigateAsync("TextModulesDetails",
                    ("Id", item.Id));
                await base.OnItemTapped(item);
            }
        }

        public override async void OnSelectedItemsChanged()
        {
            base.OnSelectedItemsChanged();

            // Only the first selected item is returned; multi-select is then switched off.
            if (IsMultiSelect && SelectedItems.Count > 0)
            {
                await ReturnTextModule((TicketTextModuleInfo)SelectedItems[0]);
                IsMultiSelect = false;
            }
        }

        private async Task ReturnTextModule(TicketTextModuleInfo item)
        {
            // A full TicketTextModule is returned as is; a bare info object is first fetched by id
            // from the data store.
            if (!(item is TicketTextModule))
            {
                var (result, textModule) = await DataStoreProvider.GetDataStore<TicketTextModuleInfo, Libs.Interfaces.IItemDataStore<TicketTextModule>>().GetItem(item.Id);
                // On error, the failure is logged and a not-found dialog is shown, and the page
                // stays open without navigating back.
                if (result.IsError)
                {
                    Logger.LogError($"Couldn't get {nameof(TicketTextModule)} for id '{item.Id}'");
                    ShowDialog(TextResources.AcmpResultCode_ErrorElementNotFound, TextResources.Error, TextResources.OK);
                    return;
                }
                item = textModule;
            }

            await NavigationService.GoBackAsync(("TextModule", item));
        }
    }
}
