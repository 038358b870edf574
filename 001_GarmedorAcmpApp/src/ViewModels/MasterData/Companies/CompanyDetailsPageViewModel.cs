/*
 * Shows one company's details and lets the user edit, duplicate, map its addresses and open its
 * members, contact persons and related assets. It gets loading, navigation, rights and busy-state
 * handling from DetailsViewModel and adds company-specific commands on top. Three asset lists, for
 * manufacturer, service partner and vendor, share one selection, and the selected list is
 * initialized when it is chosen. Through the event aggregator, open instances of this page react
 * to company events: a deletion with a matching Id clears the page, and a change reloads it. The
 * subscription tokens are kept so the handlers can be removed later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Garmedor.Acmp.Data.Constants;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class CompanyDetailsPageViewModel : DetailsViewModel<CompanyInfo, Company>
    {
        private readonly IMapService mapService;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Kept so the delete handler can be removed in AfterDelete and in the finalizer.
        /// </summary>
        private SubscriptionToken companyDeletedEventToken;
        private SubscriptionToken companyChangedEventToken;

        private ContactInfo selectedContact;
        public ICommand ContactTappedCommand { get; }

        /// <summary>
        /// Each of these three flags is false while Item is null, for example before the details
        /// have loaded.
        /// </summary>
        public bool IsManufacturer => Item?.CompanyKinds.Any(x => x == CompanyKind.Manufacturer) ?? false;

        public bool IsVendor => Item?.CompanyKinds.Any(x => x == CompanyKind.Vendor) ?? false;

        public bool IsServicePartner => Item?.CompanyKinds.Any(x => x == CompanyKind.ServicePartner) ?? false;

        /// <summary>
        /// Set only in OnNavigatedTo. An auto-property raises no change notification, so that
        /// method raises it by hand.
        /// </summary>
        public bool IsNewMemberlistAvailable { get; private set; }

        public ICommand MapCommand { get; }
        public ICommand EditItemCommand { get; }
        public ICommand DuplicateItemCommand { get; }
        public ICommand ShowMembersCommand { get; }
        public ICommand ShowContactPersonsCommand { get; }

        public ContactInfo SelectedContact
        {
            get => selectedContact;
            // A non-null value runs ContactTappedCommand and is then reset to null, so tapping the
            // same contact again still counts as a change. The reset goes through this setter with
            // null, which skips the branch.
            set
            {
                SetProperty(ref selectedContact, value);
                if (value != null)
                {
                    ContactTappedCommand.Execute(value);
                    SelectedContact = null;
                }
            }
        }

        private ContactInfo selectedMember;

        public ContactInfo SelectedMember
        {
            get => selectedMember;
            // Works the same way as SelectedContact: it navigates with the tapped member and then
            // clears the selection.
            set
            {
                SetProperty(ref selectedMember, value);
                if (value != null)
                {
                    ContactTappedCommand.Execute(value);
                    SelectedMember = null;
                }
            }
        }

        public IEnumerable<KeyValuePair<string, AssetsListViewModelBase>> AssetViewModels { get; }

        private KeyValuePair<string, AssetsListViewModelBase> selectedAssetViewModel;

        public KeyValuePair<string, AssetsListViewModelBase> SelectedAssetViewModel
        {
            get => selectedAssetViewModel;
            set
            {
                // SetProperty returns true only when the value changed. Only then are bindings to
                // AssetsList refreshed and the newly chosen list initialized.
                if (SetProperty(ref selectedAssetViewModel, value))
                {
                    RaisePropertyChanged(nameof(AssetsList));
                    AssetsList.InitializeCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Follows the selection. The bound view must read this again after SelectedAssetViewModel
        /// changes, hence the explicit notification.
        /// </summary>
        public AssetsListViewModelBase AssetsList => SelectedAssetViewModel.Value;

        public CompanyDetailsPageViewModel(INavigationService navigationService, DetailsViewModelOptions<CompanyInfo, Company> options, IMapService mapService, IEventAggregator eventAggregator, AssetsListViewModelFactory assetsListViewModelFactory)
            : base(navigationService, options)
        {
            this.mapService = mapService;
            this.eventAggregator = eventAggregator;
            // The criteria are lambdas, so Item.Id is read only when a list builds its search,
            // after the details have loaded, not at construction time.
            AssetViewModels = new List<KeyValuePair<string, AssetsListViewModelBase>>
            {
                new KeyValuePair<string, AssetsListViewModelBase>(TextResources.Manufacturer, assetsListViewModelFactory.Create(() => new AssetSearchCriteria { ManufacturerId = Item.Id }, ActivityState)),
                new KeyValuePair<string, AssetsListViewModelBase>(TextResources.ServicePartner, assetsListViewModelFactory.Create(() => new AssetSearchCriteria { ServicePartnerId = Item.Id }, ActivityState)),
                new KeyValuePair<string, AssetsListViewModelBase>(TextResources.Vendor, assetsListViewModelFactory.Create(() => new AssetSearchCriteria { VendorId = Item.Id }, ActivityState))
            };
            // Assigned to the field, not the property, so no list is initialized during
            // construction.
            selectedAssetViewModel = AssetViewModels.First();
            // Edit and duplicate both need the server to support SaveCompanyList version 1 and the
            // page to be idle. ObservesProperty re-checks this whenever IsIdle changes.
            EditItemCommand = new DelegateCommand(async () => await ExecuteEditItemCommand(), () => CanExecuteEditItem() && ActivityState.IsIdle).ObservesProperty(() => ActivityState.IsIdle);
            DuplicateItemCommand = new DelegateCommand(async () => await ExecuteDuplicateItemCommand(), () => CanExecuteEditItem() && ActivityState.IsIdle).ObservesProperty(() => ActivityState.IsIdle);
            MapCommand = new DelegateCommand<Address>(async address => await ExecuteMapCommand(address)).ObservesCanExecute(() => ActivityState.IsIdle);
            ContactTappedCommand = CreateNavigationCommand("ContactDetails");
            // When any sender reports that the shown company was deleted, this page drops both
            // Item and Id.
            companyDeletedEventToken = eventAggregator.GetEvent<CompanyDeletedEvent>().Subscribe(id =>
            {
                if (Id == id)
                {
                    Item = null;
                    Id = null;
                }
            });
            // CompanyChangedEvent is published by EditCompanyPageViewModel after a save. A
            // matching Id reloads the details here.
            companyChangedEventToken = eventAggregator.GetEvent<CompanyChangedEvent>().Subscribe(id =>
            {
                if (Id == id)
                {
                    LoadDetailsCommand.Execute(null);
                }
            });
            ShowMembersCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "Members"), ("EditMode", false)));
            ShowContactPersonsCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "ContactPersons"), ("EditMode", false)));
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The check runs before base.OnNavigatedTo, so the flag is already set when the base
            // navigation handling runs.
            IsNewMemberlistAvailable = CommandVersionService.ContainsCommands((AcmpCommands.GetCompany, 2));
            RaisePropertyChanged(nameof(IsNewMemberlistAvailable));

            base.OnNavigatedTo(parameters);
        }

        protected override void AfterDelete()
        {
            base.AfterDelete();
            // This instance unsubscribes before publishing, so its own handler does not null Item
            // and Id in response to its own deletion.
            eventAggregator.GetEvent<CompanyDeletedEvent>().Unsubscribe(companyDeletedEventToken);
            eventAggregator.GetEvent<CompanyDeletedEvent>().Publish(Id.Value);
        }

        private bool CanExecuteEditItem()
        {
            return CommandVersionService.ContainsCommands((AcmpCommands.SaveCompanyList, 1));
        }

        private async Task ExecuteDuplicateItemCommand()
        {
            using (Logger.TrackMethod())
            {
                // A second tap while busy returns at once. BusyBlock keeps the state busy for the
                // whole rights check and navigation.
                if (ActivityState.IsBusy)
                    return;
                using (ActivityState.BusyBlock())
                {
                    // Creating a duplicate requires the add right for Company, not the edit right.
                    if (!RightGuard.Check(RightIds.AddRights[typeof(Company)]))
                    {
                        ShowDialog(TextResources.NoRight);
                        return;
                    }
                    // CreateDuplicate true is passed along with the source company's Id.
                    await NavigateAsync("DuplicateCompany", ("Id", Item.Id), ("CreateDuplicate", true));
                }
            }
        }

        private async Task ExecuteEditItemCommand()
        {
            using (Logger.TrackMethod())
            {
                if (ActivityState.IsBusy)
                    return;
                using (ActivityState.BusyBlock())
                {
                    if (!RightGuard.Check(RightIds.EditRights[typeof(Company)]))
                    {
                        ShowDialog(TextResources.NoRight);
                        return;
                    }
                    // The edit right for Company was checked just above.
                    await NavigateAsync("EditCompany", ("Id", Item.Id));
                }
            }
        }

        private async Task ExecuteMapCommand(Address address)
        {
            using (Logger.TrackMethod())
            {
                // A failure from the map service is logged and shown as a "not supported by
                // device" dialog rather than rethrown.
                try
                {
                    // An empty address opens no map and only logs a warning.
                    if (address.IsEmpty() == false)
                    {
                        Logger.LogObject(address, "Open Address in Map");
                        await mapService.ShowInAppAsync(address.Street, address.PostalCode, address.City, address.Country);
                       
                    }
                    else
                    {
                        Logger.LogWarning("No Address found");
                    }
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                    ShowDialog(TextResources.Error_NotSupportedByDevice, TextResources.Error, TextResources.OK);
                }
            }
        }

        /// <summary>
        /// The finalizer removes both subscriptions when the instance is collected.
        /// </summary>
        ~CompanyDetailsPageViewModel()
        {
            eventAggregator.GetEvent<CompanyChangedEvent>().Unsubscribe(companyChangedEventToken);
            eventAggregator.GetEvent<CompanyDeletedEvent>().Unsubscribe(companyDeletedEventToken);
        }
    }
}
