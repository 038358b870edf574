/*
 * Edits a single contact in new, edit or duplicate mode. Each bound property reads from Item and
 * writes back only when the value differs, then raises change notification. Whenever Item changes,
 * ProcessCustomFields rebuilds the custom-field nodes from Item.SingleFieldValues and guarantees
 * an Address. The node values are composed back into SingleFieldValues before validation and
 * before a preferred-method change rebuilds the nodes. Validation fails first on any invalid
 * custom-field node. Field validators derived from the SaveContacts_V2 schema are registered in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;
using static Garmedor.Acmp.App.Libs.Services.AcmpCommands;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
    public class NewContactPageViewModel : NewItemPageViewModel<ContactInfo, Contact, SelectContexts,
        DeleteContexts, ScanContexts>
    {
        private readonly IContactCustomFieldService contactCustomFieldService;
        private readonly IMasterDataSettingsService masterDataSettingsService;
        private PubSubEvent<Guid> publishEvent;
        /// <summary>
        /// Parsed custom-field nodes for the current Item. They are kept so their edited values can
        /// be composed back into SingleFieldValues. ProcessCustomFields replaces this list as a
        /// whole.
        /// </summary>
        private List<CustomFieldNode> customFieldNodes = new List<CustomFieldNode>();

        private Garmedor.Utility.IBasePropertyValidator propertyValidator;

        /// <summary>
        /// Each access builds a fresh context bound to whatever Item is at that moment.
        /// </summary>
        protected override SelectContexts InternalSelectContext => new SelectContexts(Item, Logger);

        protected override DeleteContexts InternalDeleteContext => new DeleteContexts(Item);

        protected override ScanContexts InternalScanContext => new ScanContexts(Item);

        /// <summary>
        /// Getters return null while Item is unset. Setters write to Item whenever the value
        /// differs, so they require Item to be present.
        /// </summary>
        public string Titles
        {
            get => Item?.Titles;
            set
            {
                if (Item?.Titles != value)
                {
                    Item.Titles = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Name
        {
            get => Item?.Name;
            set
            {
                if (Item?.Name != value)
                {
                    Item.Name = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string FamilyName
        {
            get => Item?.FamilyName;
            set
            {
                if (Item?.FamilyName != value)
                {
                    Item.FamilyName = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Position
        {
            get => Item?.Position;
            set
            {
                if (Item?.Position != value)
                {
                    Item.Position = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Phone
        {
            get => Item?.Phone;
            set
            {
                if (Item?.Phone != value)
                {
                    Item.Phone = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Phone2
        {
            get => Item?.Phone2;
            set
            {
                if (Item?.Phone2 != value)
                {
                    Item.Phone2 = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Phone3
        {
            get => Item?.Phone3;
            set
            {
                if (Item?.Phone3 != value)
                {
                    Item.Phone3 = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Phone4
        {
            get => Item?.Phone4;
            set
            {
                if (Item?.Phone4 != value)
                {
                    Item.Phone4 = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Fax
        {
            get => Item?.Fax;
            set
            {
                if (Item?.Fax != value)
                {
                    Item.Fax = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Email
        {
            get => Item?.Email;
            set
            {
                if (Item?.Email != value)
                {
                    Item.Email = value;
                    RaisePropertyChanged();
                }
            }
        }

        public PreferredContactMethod PreferredContactMethod
        {
            // Falls back to the enum's default value while no Item is loaded.
            get => Item?.PreferredContactMethod ?? default;
            set
            {
                if (Item != null && Item.PreferredContactMethod != value)
                {
                    Item.PreferredContactMethod = value;
                    // Node values are composed into SingleFieldValues first, because OnItemChanged
                    // below rebuilds the nodes from SingleFieldValues. Without this step, unsaved
                    // custom-field edits would be discarded.
                    Item.SingleFieldValues = this.contactCustomFieldService.ComposeValues(this.customFieldNodes).ToList();
                    RaisePropertyChanged(nameof(PreferredContactMethod));
                    // Notifies both this property and Item, since OnItemChanged also replaces the
                    // custom-field nodes shown for the item.
                    RaisePropertyChanged(nameof(Item));
                    OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Offers every value declared on the enum as a choice.
        /// </summary>
        public IEnumerable<PreferredContactMethod> PreferredContactMethods => Enum
            .GetValues(typeof(PreferredContactMethod))
            .Cast<PreferredContactMethod>();

        /// <summary>
        /// Address setters write through Item.Address; OnItemChanged creates an empty Address
        /// whenever a loaded Item has none.
        /// </summary>
        public string Address
        {
            get => Item?.Address?.Street;
            set
            {
                if (Item?.Address?.Street != value)
                {
                    Item.Address.Street = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Zipcode
        {
            get => Item?.Address?.PostalCode;
            set
            {
                if (Item?.Address?.PostalCode != value)
                {
                    Item.Address.PostalCode = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string City
        {
            get => Item?.Address?.City;
            set
            {
                if (Item?.Address?.City != value)
                {
                    Item.Address.City = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Country
        {
            get => Item?.Address?.Country;
            set
            {
                if (Item?.Address?.Country != value)
                {
                    Item.Address.Country = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Exposes the contact's CustomId under this name.
        /// </summary>
        public string ContactSpecificValue
        {
            get => Item?.CustomId;
            set
            {
                if (Item?.CustomId != value)
                {
                    Item.CustomId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// These name properties are read-only mirrors. The selection callbacks in SelectContexts
        /// set the underlying names on the contact.
        /// </summary>
        public string DepartmentName => Item?.DepartmentName;

        public string CostCenterName => Item?.CostCenterName;

        public string LocationName => Item?.LocationName;

        public string CompanyName => Item?.CompanyName;
        public string FullName => Item?.FullName;

        /// <summary>
        /// ProcessCustomFields replaces this collection rather than mutating it, which is why it
        /// raises its own change notification.
        /// </summary>
        public ObservableCollection<NodeViewModel> CustomFieldsNodes { get; private set; } =
            new ObservableCollection<NodeViewModel>();


        public NewContactPageViewModel(
            INavigationService navigationService,
            DetailsViewModelOptions<ContactInfo, Contact> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            Garmedor.Utility.IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IMasterDataSettingsService masterDataSettingsService,
            IContactCustomFieldService contactCustomFieldService,
            IAcmpSchemaService acmpSchemaService) : base(navigationService, options, eventAggregator, acmpSettings,
            propertyValidator, permissionService, acmpSchemaService)
        {
            this.masterDataSettingsService = masterDataSettingsService;
            this.contactCustomFieldService = contactCustomFieldService;
            this.propertyValidator = propertyValidator;
            // Only schema elements typed as string get validators here.
            RegisterPropertyValidators<string>();
        }

        private void RegisterPropertyValidators<T>()
        {
            // Schema elements of type T for the SaveContacts_V2 schema, mapped against
            // TContact_V2. Their keys become the property keys the validator registers.
            Dictionary<string, ApiSchemaElement<T>> result =
                ((PublicApiSchema)AcmpSchemaService.GetSchema<SaveContactsSchema>("SaveContacts_V2"))
                ?.GetApiSchemaElements<T, TContact_V2>();

            // Collects one validation predicate per schema key before any registration, so each
            // key is registered once.
            Dictionary<string, Func<T, SchemaErrorCode>> predicates = new Dictionary<string, Func<T, SchemaErrorCode>>();

            foreach (KeyValuePair<string, ApiSchemaElement<T>> schemaKeyValuePair in result)
            {
                predicates.Add(schemaKeyValuePair.Key, schemaKeyValuePair.Value?.GetValidationPredicate());
            }

            foreach (KeyValuePair<string, Func<T, SchemaErrorCode>> predicate in predicates)
            {
                // Each validator casts the raw value to T and runs the schema predicate.
                // SchemaErrorCode.Ok yields null, meaning no error. Any other code yields its
                // localized message.
                propertyValidator.Register(predicate.Key,
                    value =>
                    {
                        SchemaErrorCode errorCode = predicate.Value((T) value);
                        return errorCode == SchemaErrorCode.Ok ? null : errorCode.ToLocalizedString();
                    });
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(parameters, "Navigating to NewContactPageViewModel");
                base.OnNavigatedTo(parameters);
            }
        }

        /// <summary>
        /// New mode sets its own title and selects ContactAddedEvent. Edit and duplicate select
        /// ContactChangedEvent.
        /// </summary>
        protected override async Task OnNew()
        {
            Title = TextResources.NewContact;

            publishEvent = EventAggregator.GetEvent<ContactAddedEvent>();

            await Task.CompletedTask.ConfigureAwait(false);
        }

        protected override Task OnEdit()
        {
            Title = TextResources.EditContact;

            publishEvent = EventAggregator.GetEvent<ContactChangedEvent>();

            return Task.CompletedTask;
        }

        protected override Task OnDuplicate()
        {
            Title = TextResources.CopyContact;

            publishEvent = EventAggregator.GetEvent<ContactChangedEvent>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// The base update runs first. The custom fields are then rebuilt for the new Item, and an
        /// empty Address is supplied so the address setters have an object to write into.
        /// </summary>
        protected override void OnItemChanged()
        {
            base.OnItemChanged();
            if (Item != null)
            {
                ProcessCustomFields();
            }

            if (Item != null && Item.Address == null)
            {
                Item.Address = new Address();
            }
        }

        protected override async Task OnDetailsLoaded()
        {

            await base.OnDetailsLoaded().ConfigureAwait(false);
        }

        /// <summary>
        /// Publishes ContactAddedEvent with the saved contact's Id, whatever the mode.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<ContactAddedEvent>().Publish(Item.Id);
        }

        /// <summary>
        /// Copies the current custom-field node values into Item before the base validation and
        /// save steps run.
        /// </summary>
        protected override Task BeforeValidation()
        {
            Item.SingleFieldValues = this.contactCustomFieldService.ComposeValues(this.customFieldNodes).ToList();
            return base.BeforeValidation();
        }

        /// <summary>
        /// Rebuilds the custom-field nodes from Item.SingleFieldValues under a busy indicator. The
        /// new lists are assembled locally and swapped in at the end.
        /// </summary>
        internal void ProcessCustomFields()
        {
            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock())
            {
                this.customFieldNodes.Clear();
                List<CustomFieldNode> customFieldNodes = new List<CustomFieldNode>();
                var customFieldsNodesResult = new ObservableCollection<NodeViewModel>();

                IEnumerable<CustomFieldParsingResult> result = this.contactCustomFieldService.CreateNodes(
                    this.Item.SingleFieldValues,
                    this.masterDataSettingsService.MasterDataSettings,
                    false,
                    true,
                    this.ScanCommand
                );

                // A result can carry nodes, an error, or both, and each part is handled on its
                // own.
                foreach (CustomFieldParsingResult customFieldResult in result)
                {
                    if (customFieldResult.ParsedNodes != null)
                    {
                        customFieldNodes.Add(customFieldResult.ParsedNodes);
                    }

                    // A result counts as failed when either the error path or the error value is
                    // set. The dialog is shown once for every failed result, so several bad fields
                    // produce several dialogs.
                    if (customFieldResult.Error.path != null || customFieldResult.Error.value != null)
                    {
                        Logger.LogError("Custom Field Path: '" + customFieldResult.Error.path +
                                        "'\n Custom Field Value: '" +
                                        customFieldResult.Error.value + "'");
                        ShowDialog(TextResources.NotAllFieldsFormatValid);
                    }
                }

                // Projects each parsed field to its view-model node, keeping the order returned by
                // the service.
                foreach (NodeViewModel customFieldsNodesResultNode in customFieldNodes.Select<CustomFieldNode, NodeViewModel>(x => x.Node))
                {
                    customFieldsNodesResult.Add(
                        customFieldsNodesResultNode
                    );
                }

                // Both the private list and the bound collection are replaced together. This keeps
                // later ComposeValues and Validate calls working on the nodes the view displays.
                this.customFieldNodes = customFieldNodes;
                this.CustomFieldsNodes = customFieldsNodesResult;
                // Notifies the view that the CustomFieldsNodes collection was replaced.
                RaisePropertyChanged(nameof(CustomFieldsNodes));
                return;
            }
        }


        /// <summary>
        /// Custom fields are checked before the base validation. One invalid node shows a dialog,
        /// switches to tab index 2, reports an error and stops without running the base checks.
        /// </summary>
        protected override bool Validate()
        {
            if (this.customFieldNodes.Any(x => !x.Node.Valid))
            {
                ShowDialog(TextResources.NotAllCustomFieldsValid, TextResources.CoustomFieldsInvalid,
                    TextResources.OK);
                SelectedTab = 2;
                OnError();
                return false;
            }

            return base.Validate();
        }
    }
}
