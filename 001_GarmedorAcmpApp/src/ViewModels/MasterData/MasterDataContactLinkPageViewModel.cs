/*
 * Shows and edits either the members or the contact persons of one IMasterDataWithContactLink
 * item. The chosen list is copied into localItems on first navigation. Search ignores its criteria
 * and just redisplays localItems. Contacts picked on the selection page are appended to
 * localItems. SaveCommand writes the list back to the item and goes back. Members are stored as
 * plain contacts, so they are wrapped in MasterDataContactLink objects for display and unwrapped
 * on save.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Interfaces;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    public class MasterDataContactLinkPageViewModel : HierarchicalMasterDataViewModel<MasterDataContactLink, MasterDataContactLink>
    {
        private readonly IDialogService dialogService;

        public ICommand SaveCommand { get; }

        private IMasterDataWithContactLink item;
        private String itemKind;

        /// <summary>
        /// Refresh is off, and no search handler is supplied; the list content comes only from
        /// localItems through the Search override.
        /// </summary>
        public override bool CanRefresh => false;

        protected override ISearchHandler<MasterDataContactLink, TextSearchCriteria> GetSearchHandler()
        {
            return null;
        }

        public MasterDataContactLinkPageViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            IDialogService dialogService,
            HierarchicalMasterDataViewModelOptions<MasterDataContactLink, MasterDataContactLink> options)
            : base(navigationService, hardwareNavigation, options)
        {
            this.dialogService = dialogService;

            // Only one row can be selected at a time.
            AllowMultiSelect = false;

            // The callback adds only ContactInfo results, as new links without other fields set;
            // any other result is ignored.
            SelectContactContext = new SelectContext(item as AcmpData, "SelectContact", (data) =>
            {
                if (data is ContactInfo info)
                {
                    localItems.Add(new MasterDataContactLink()
                    {
                        Contact = info,
                    });
                }

                return Task.CompletedTask;
            });

            // ContactPersons receives the list itself; Members receives only the Contact of each
            // link. Any other itemKind writes nothing but still goes back.
            SaveCommand = new DelegateCommand(async () =>
            {
                if (itemKind == "ContactPersons")
                {
                    item.ContactPersons = localItems;
                }
                else if (itemKind == "Members")
                {
                    item.Members = localItems.Select(x => x.Contact).ToList();
                }

                await NavigationService.GoBackAsync();
            });
        }

        protected override async Task OnAddItem()
        {
            // The context is passed along so the selection page can call its callback with the
            // chosen contact.
            await NavigateAsync(SelectContactContext.NavigationDestination, ("SelectContext", SelectContactContext));
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The parameters are read only on the first navigation. Later navigations, such as
            // returning from contact selection, keep localItems together with any contacts added
            // since. Both Item and ItemKind must be present.
            if (item == null)
            {
                if (parameters.TryGetValue("Item", out item) && parameters.TryGetValue("ItemKind", out itemKind))
                {
                    if (itemKind == "ContactPersons")
                    {
                        localItems = new List<MasterDataContactLink>(item.ContactPersons);
                        Title = Resources.TextResources.ContactPersons;
                    }
                    else if (itemKind == "Members")
                    {
                        localItems = new List<MasterDataContactLink>(item.Members.Select(x => new MasterDataContactLink() { Contact = x }));
                        Title = Resources.TextResources.Members;
                    }
                }
            }
            // EditMode is applied on every navigation that carries it.
            if (parameters.ContainsKey("EditMode"))
            {
                IsEdit = (bool)parameters["EditMode"];

                RaisePropertyChanged(nameof(IsEdit));
            }

            // Throws when no Item was ever supplied, before the base class starts loading.
            if (item == null)
            {
                throw new InvalidOperationException("Cannot show members or contact persons of null");
            }

            base.OnNavigatedTo(parameters);
        }

        protected override Task Search(TextSearchCriteria criteria, bool preventNavigation = false, bool isRefreshing = false)
        {

            // Criteria are ignored; the whole local list replaces whatever is shown.
            ClearAndAddItems(localItems);

            return Task.CompletedTask;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // A PreserveState key with a null value is added to the outgoing parameters before the
            // base class handles them.
            parameters.Add("PreserveState", null);

            base.OnNavigatedFrom(parameters);
        }

        private List<MasterDataContactLink> localItems;

        public SelectContext SelectContactContext { get; }

        public bool IsEdit { get; private set; }

        protected override async Task OnItemTapped(MasterDataContactLink item)
        {
            using (Logger.TrackMethod())
            {

                Logger.LogObject(item, "Tapped Item");

                // In edit mode, a tapped contact person opens ResponsibilityDialog for that link,
                // and a tapped member does nothing extra. Outside edit mode, the tap opens the
                // contact's details. The base handler runs in every case.
                if (IsEdit && itemKind == "ContactPersons")
                {
                    await dialogService.ShowDialogAsync("ResponsibilityDialog", new DialogParameters
                    {
                        { "Item", item }
                    });
                }
                else if (!IsEdit)
                {
                    await NavigateAsync("ContactDetails", ("Id", item.Contact.Id));
                }

                await base.OnItemTapped(item);
            }
        }
    }
}
