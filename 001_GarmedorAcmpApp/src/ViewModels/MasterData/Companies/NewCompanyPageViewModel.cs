/*
 * Backs the form for creating, editing or duplicating a company. Bound properties read and write
 * straight through to Item, its Address and its CompanyKinds, and raise change notifications only
 * when a value differs. OnNavigatedTo runs the base first, then fills in a missing Address and
 * CompanyKinds so the setters and ChangeCompanyKind can dereference them. OnNew, OnEdit and
 * OnDuplicate set the title and pick the event stored in publishEvent. Two commands open the
 * member and contact person selection page in edit mode.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class NewCompanyPageViewModel : NewItemPageViewModel<CompanyInfo, Company, SelectContexts, DeleteContexts, ScanContexts>
    {

        /// <summary>
        /// Chosen per mode: CompanyAddedEvent for a new company, CompanyChangedEvent for edit and
        /// duplicate.
        /// </summary>
        private PubSubEvent<Guid> publishEvent;

        /// <summary>
        /// Each read builds a new context from the current Item.
        /// </summary>
        protected override SelectContexts InternalSelectContext => new SelectContexts(Item, Logger);

        protected override DeleteContexts InternalDeleteContext => new DeleteContexts(Item);

        protected override ScanContexts InternalScanContext => new ScanContexts(Item);

        public string Name
        {
            // Read and written through a cast of Item to AcmpData; null when Item is null.
            get => ((AcmpData)Item)?.Name;

            set
            {
                if (((AcmpData)Item)?.Name != value)
                {
                    ((AcmpData)Item).Name = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string CustomerId
        {
            get => Item?.CustomerId;

            set
            {
                if (Item?.CustomerId != value)
                {
                    Item.CustomerId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Street
        {
            get => Item?.Address?.Street;

            set
            {
                // Precondition: Item and its Address must be set, which OnNavigatedTo ensures for
                // a non-null Item.
                if (Item?.Address.Street != value)
                {
                    Item.Address.Street = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string City
        {
            get => Item?.Address?.City;

            set
            {
                if (Item?.Address.City != value)
                {
                    Item.Address.City = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string PostalCode
        {
            get => Item?.Address?.PostalCode;

            set
            {
                if (Item?.Address.PostalCode != value)
                {
                    Item.Address.PostalCode = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Country
        {
            get => Item?.Address?.Country;

            set
            {
                if (Item?.Address.Country != value)
                {
                    Item.Address.Country = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Description
        {
            // Description is reached through a cast of Item to CompanyInfo.
            get => ((CompanyInfo)Item)?.Description;

            set
            {
                if (((CompanyInfo)Item)?.Description != value)
                {
                    ((CompanyInfo)Item).Description = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsManufacturer
        {
            get
            {
                // True only when CompanyKinds contains Manufacturer; a null Item or null kinds
                // read as false.
                return Item?.CompanyKinds?.Any(x => x == CompanyKind.Manufacturer) == true;
            }

            set
            {
                // Compares with the current flag first, so writing the same value again changes
                // nothing and raises no event.
                if (IsManufacturer != value)
                {
                    this.ChangeCompanyKind(CompanyKind.Manufacturer, value);
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsVendor
        {
            get
            {
                return Item?.CompanyKinds?.Any(x => x == CompanyKind.Vendor) == true;
            }

            set
            {
                if (IsVendor != value)
                {
                    this.ChangeCompanyKind(CompanyKind.Vendor, value);
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsServicePartner
        {
            get
            {
                return Item?.CompanyKinds?.Any(x => x == CompanyKind.ServicePartner) == true;
            }

            set
            {
                if (IsServicePartner != value)
                {
                    this.ChangeCompanyKind(CompanyKind.ServicePartner, value);
                    RaisePropertyChanged();
                }
            }
        }

        private void ChangeCompanyKind(CompanyKind kind, bool value)
        {
            // Works on a copy and assigns a new array, so Item.CompanyKinds is replaced rather
            // than edited in place. For example, [Vendor] with Manufacturer turned on gives
            // [Vendor, Manufacturer]; turning Vendor off then gives [Manufacturer].
            var kinds = Item.CompanyKinds.ToList();

            if (value == false)
            {
                kinds.Remove(kind);
            }
            else
            {
                // Adding only when absent avoids duplicates from this method, so one Remove clears
                // a kind added here.
                if (kinds.Contains(kind) == false)
                {
                    kinds.Add(kind);
                }
            }

            Item.CompanyKinds = kinds.ToArray();
        }

        public ICommand ShowMembersCommand { get; }

        public ICommand ShowContactPersonsCommand { get; }

        /// <summary>
        /// Set in OnNavigatedTo from CommandVersionService; this is a plain property, so the change
        /// is raised by hand there.
        /// </summary>
        public bool IsNewMemberlistAvailable { get; set; }

        public NewCompanyPageViewModel(
            INavigationService navigationService,
            DetailsViewModelOptions<CompanyInfo, Company> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService)
            : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
            // Both commands open the same selection page with the current Item and EditMode true;
            // only ItemKind differs.
            this.ShowMembersCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "Members"), ("EditMode", true)));
            this.ShowContactPersonsCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "ContactPersons"), ("EditMode", true)));
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Runs the base first; the checks below then fill only what is still null on Item.
            base.OnNavigatedTo(parameters);

            if (Item != null && Item.Address == null)
            {
                Item.Address = new Address();
            }

            if (Item != null && Item.CompanyKinds == null)
            {
                Item.CompanyKinds = Array.Empty<CompanyKind>();
            }

            // Checks the pair (SaveCompanies, 2) with CommandVersionService and notifies the view
            // of the result.
            this.IsNewMemberlistAvailable = this.CommandVersionService.ContainsCommands((AcmpCommands.SaveCompanies, 2));
            this.RaisePropertyChanged(nameof(this.IsNewMemberlistAvailable));
        }

        protected override async Task OnNew()
        {
            Title = Resources.TextResources.NewCompany;
            publishEvent = EventAggregator.GetEvent<CompanyAddedEvent>();
            // Awaits an already completed task, so OnNew finishes synchronously.
            await Task.CompletedTask.ConfigureAwait(false);
        }

        protected override Task OnEdit()
        {
            Title = Resources.TextResources.EditCompany;
            publishEvent = EventAggregator.GetEvent<CompanyChangedEvent>();
            return Task.CompletedTask;
        }

        protected override Task OnDuplicate()
        {
            Title = Resources.TextResources.DuplicateCompany;
            // Duplicate uses the changed event, like edit.
            publishEvent = EventAggregator.GetEvent<CompanyChangedEvent>();
            return Task.CompletedTask;
        }
    }
}
