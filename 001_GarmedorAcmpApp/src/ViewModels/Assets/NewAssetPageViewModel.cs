/*
 * Drives the page that creates, edits or duplicates an asset, wrapping Item in an AssetViewModel
 * and per-field contexts. When the user picks an asset type, or stored details load,
 * ProcessCustomFields rebuilds the custom field nodes through assetCustomFieldService and then
 * fills defaults into basic fields that are still unset. A FromType navigation parameter is kept
 * in assetTypeAfterInit and applied once the asset type list is loaded. Before validation the
 * custom field nodes are composed back into Item. Validate then checks custom fields, name and
 * type, and mandatory basic fields in that order.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using Garmedor.Xamarin.Essentials;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static Garmedor.Acmp.App.Resources.TextResources;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    /// <summary>
    /// The three context type arguments are supplied to the base class through the
    /// InternalSelectContext, InternalDeleteContext and InternalScanContext overrides below.
    /// </summary>
    public class NewAssetPageViewModel : NewItemPageViewModel<AssetInfo, Asset,
        SelectContexts, DeleteContexts, ScanContexts>, IDataErrorInfo
    {
        #region Services

        private readonly IAssetCustomFieldService assetCustomFieldService;

        #endregion Services

        /// <summary>
        /// Holds the type passed in the FromType navigation parameter. It stays null when none was
        /// given, and while it is non-null it is applied at the end of every InitializeAssetTypes
        /// call.
        /// </summary>
        private AssetType assetTypeAfterInit;

        /// <summary>
        /// Parsed nodes kept in step with CustomFieldsNodes. Validate reads their validity, and
        /// BeforeValidation composes the saved values from them.
        /// </summary>
        private List<CustomFieldNode> customFieldNodes;

        #region Props

        public BasicFieldContexts BasicFieldContexts { get; }

        public ICommand ShowLinkedAssetLegendCommand { get; }

        public ICommand ShowInAssetCollectionLegendCommand { get; }

        public ICommand OnFocusChangedCommand { get; }

        /// <summary>
        /// ProcessCustomFields replaces this collection rather than filling it in place, so
        /// bindings learn of the new instance only through its RaisePropertyChanged(null).
        /// </summary>
        public ObservableCollection<NodeViewModel> CustomFieldsNodes { get; private set; } = new ObservableCollection<NodeViewModel>();

        public IEnumerable<ResponseTimeKind> ResponseTimeKinds => Enum.GetValues(typeof(ResponseTimeKind)).Cast<ResponseTimeKind>();

        public IEnumerable<AcquisitionKind> AcquisitionKinds => Enum.GetValues(typeof(AcquisitionKind)).Cast<AcquisitionKind>();

        public string DateTimeFormat => Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

        /// <summary>
        /// OnNew and OnDuplicate seed this from settings by writing the backing field directly, so
        /// no change is raised until their RaisePropertyChanged(null). Validate and
        /// BeforeValidation read the user's current choice.
        /// </summary>
        public bool AutogenerateInventoryNumber
        {
            get => autogenerateInvetoryNumber;
            set => SetProperty(ref autogenerateInvetoryNumber, value);
        }

        /// <summary>
        /// False when Item is null. Otherwise true if the item has shared attributes or any asset
        /// collection ID.
        /// </summary>
        public bool ShowLegend => (Item?.HasSharedAttributes ?? false) || (Item?.AssetCollectionId != null);

        public ObservableCollection<AssetType> AssetTypes { get; set; }

        public AssetViewModel AssetViewModel { get; set; }

        public IList<AssetState> AssetStates => AcmpSettings.AssetStates;

        private bool autogenerateInvetoryNumber;

        public bool IsAutogenerationEnabled => AcmpSettings.AutoGenerateInventoryNumber;

        #endregion Props

        /// <summary>
        /// Each read builds a new context around the current Item, so a replaced Item is never held
        /// stale here.
        /// </summary>
        protected override SelectContexts InternalSelectContext
            => new SelectContexts(Item, AssetViewModel, DataStoreProvider, UserDialogs, Logger);

        protected override DeleteContexts InternalDeleteContext
            => new DeleteContexts(Item, AssetViewModel);

        protected override ScanContexts InternalScanContext => new ScanContexts(AssetViewModel, Item);

        public NewAssetPageViewModel(INavigationService navigationService,
            DetailsViewModelOptions<AssetInfo, Asset> options,
            IAssetCustomFieldService assetCustomFieldService,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService) : base(navigationService, options, eventAggregator,
                acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
            this.assetCustomFieldService = assetCustomFieldService;

            customFieldNodes = new List<CustomFieldNode>();
            // Item is passed as a delegate, so the AssetViewModel always reads the current Item.
            // Type selection and property changes are routed back into this view model.
            AssetViewModel = new AssetViewModel(() => Item,
                acmpSchemaService,
                propertyValidator,
                (newValue) => OnSelectedAssetTypeChanged(newValue),
                (name) => RaisePropertyChanged(name));
            BasicFieldContexts = new BasicFieldContexts(Logger, () => Item, DataStoreProvider);

            AssetTypes = new ObservableCollection<AssetType>();
            ShowLinkedAssetLegendCommand = new DelegateCommand(() => ShowDialog(LinkedAssetLegend));
            ShowInAssetCollectionLegendCommand = new DelegateCommand(() => ShowDialog(InCollectionLegend));
            // On losing focus, a change with a null name is raised, which tells bindings that
            // every property may have changed.
            OnFocusChangedCommand = new Command<bool>((focused) =>
            {
                if (!focused)
                {
                    RaisePropertyChanged(null);
                }
            });
        }

        #region Overrides

        /// <summary>
        /// Scanning may write into the asset, so bindings on AssetViewModel are refreshed before
        /// the base handling runs.
        /// </summary>
        public override void OnScanFinisehd()
        {
            RaisePropertyChanged(nameof(AssetViewModel));
            base.OnScanFinisehd();
        }

        /// <summary>
        /// Rebuilds both node lists from the given values and type, then applies basic field
        /// defaults after the busy block has closed. A dialog is shown for each result that reports
        /// an error, so three bad fields give three dialogs.
        /// </summary>
        internal async Task ProcessCustomFields(IEnumerable<CustomFieldValue> customFields, AssetType currentAssetType, bool optionalInput)
        {
            using (Logger.TrackMethod(nameof(ProcessCustomFields)))
            {
                using (ActivityState.BusyBlock(nameof(ProcessCustomFields)))
                {
                    Logger.LogObject(customFields);

                    customFieldNodes.Clear();

                    var parsedCustomFields = new List<CustomFieldNode>();
                    CustomFieldsNodes.Clear();
                    var newValues = new ObservableCollection<NodeViewModel>();
                    var results = assetCustomFieldService.CreateNodes(customFields, currentAssetType, optionalInput, true, ScanCommand);

                    foreach (var item in results)
                    {
                        // Results without parsed nodes are dropped, so a field that failed to
                        // parse has no node and is not validated or saved.
                        if (item.ParsedNodes != null)
                        {
                            parsedCustomFields.Add(item.ParsedNodes);
                        }
                        // A result counts as failed when either the path or the value of its error
                        // is non-null.
                        if (item.Error.path != null || item.Error.value != null)
                        {
                            Logger.LogError("Custom Field Path: '" + item.Error.path + "'\n" +
                                        " Custom Field Value: '" + item.Error.value + "'");
                            ShowDialog(NotAllFieldsFormatValid);
                        }
                    }

                    foreach (var item in parsedCustomFields.Select(x => x.Node))
                    {
                        newValues.Add(item);
                    }

                    // Both fields are assigned together so that Validate and the bound UI see the
                    // same set of nodes.
                    customFieldNodes = parsedCustomFields;
                    CustomFieldsNodes = newValues;

                    RaisePropertyChanged(null);
                }

                await UpdateDefaultValues();
            }
        }

        protected virtual void OnSelectedAssetTypeChanged(AssetType newValue)
        {
            // Runs on the main thread without being awaited; exceptions from ProcessCustomFields are
            // logged and shown. A custom field with no FieldId throws NotSupportedException while the
            // values are being enumerated.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await ProcessCustomFields(newValue.CustomFields.Select(x => new CustomFieldValue() {
                        FieldId = x.FieldId ?? throw new NotSupportedException(),
                        Value = x.DefaultValue }),
                        newValue, false);
                }
                catch (Exception e)
                {
                    Logger.LogException(e, "Processing custom fields failed");
                    ShowDialog(e.Message, Error, OK);
                }
            });
        }

        /// <summary>
        /// If FromType is present but cannot be read as an AssetType, only an error is logged and
        /// base navigation still proceeds.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            using (Logger.TrackMethod(nameof(OnNavigatedTo)))
            {
                Logger.LogObject(parameters, "Navigating to");
                if (parameters.ContainsKey(NavigationConsts.Parameters.FromType))
                {
                    if (!parameters.TryGetValue(NavigationConsts.Parameters.FromType, out assetTypeAfterInit))
                    {
                        Logger.LogError("Received invalid parameter " + NavigationConsts.Parameters.FromType);
                    }
                }
                base.OnNavigatedTo(parameters);
            }
        }

        /// <summary>
        /// Picks the first configured asset state, if any exist, as the default for a new asset,
        /// and loads the type list before raising a full refresh.
        /// </summary>
        protected override async Task OnNew()
        {
            Title = TextResources.NewAsset;
            autogenerateInvetoryNumber = AcmpSettings.AutoGenerateInventoryNumber;
            if (AssetStates.Count > 0)
            {
                AssetViewModel.SelectedAssetState = AssetStates[0];
            }

            await InitializeAssetTypes();
            RaisePropertyChanged(null);
        }

        protected override Task OnEdit()
        {
            Title = TextResources.EditAsset;
            return Task.CompletedTask;
        }

        protected override Task OnDuplicate()
        {
            Title = TextResources.CopyAsset;
            autogenerateInvetoryNumber = AcmpSettings.AutoGenerateInventoryNumber;
            RaisePropertyChanged(null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unlike a type change, which seeds custom fields from the type's default values, this
        /// path uses the values stored on the loaded item.
        /// </summary>
        protected override async Task OnDetailsLoaded()
        {
            await base.OnDetailsLoaded();
            await InitializeAssetTypes();

            await ProcessCustomFields(Item.SingleFieldValues, Item.AssetType, false);

            // Dotted names are raised so that bindings on nested AssetViewModel properties
            // refresh.
            RaisePropertyChanged(string.Join(".", nameof(AssetViewModel), nameof(AssetViewModel.SelectedAssetType)));
            RaisePropertyChanged(string.Join(".", nameof(AssetViewModel), nameof(AssetViewModel.Name)));
        }

        /// <summary>
        /// Types are fetched only while the list is empty, so later calls reuse it. On failure the
        /// error is shown and the list stays empty, so the next call tries again.
        /// </summary>
        private async Task InitializeAssetTypes()
        {
            using (ActivityState.BusyBlock(nameof(InitializeAssetTypes)))
            {
                var typeList = new List<AssetType>();
                if (AssetTypes.Count == 0)
                {
                    var (errorCode, assetTypeInfos) = await DataStoreProvider.GetDataStore<AssetTypeInfo, IItemsDataStore<AssetTypeInfo>>(nameof(InitializeAssetTypes)).GetItems();
                    if (errorCode.IsSuccessful)
                    {
                        foreach (var assetType in assetTypeInfos)
                        {
                            typeList.Add((AssetType)assetType);
                        }
                        // The list is sorted by FullPath before it is bound.
                        AssetTypes = new ObservableCollection<AssetType>(typeList.OrderBy(x => x.FullPath));
                        RaisePropertyChanged(nameof(AssetTypes));
                    }
                    else
                    {
                        ShowDialog(errorCode.ToLocalizedString(), Error, OK);
                        Logger.LogWarning("Could not get asset types. ResultCode=" + errorCode.Value);
                    }
                }
            }
            //has to be outside of busy block
            if (assetTypeAfterInit != null)
            {
                AssetViewModel.SelectedAssetType = assetTypeAfterInit;
            }
        }

        /// <summary>
        /// Passes false as the autogenerate flag when checking whether a field is already set,
        /// whereas Validate passes the user's AutogenerateInventoryNumber choice.
        /// </summary>
        private async Task UpdateDefaultValues()
        {
            using (Logger.TrackMethod(nameof(UpdateDefaultValues)))
            using (ActivityState.BusyBlock(nameof(UpdateDefaultValues)))
            {
                // Defaults are applied only to fields that have no value yet, so values the user
                // already entered survive a type change. Fields whose ID has no context are
                // skipped.
                foreach (var mandatoryBasicField in Item.AssetType.BasicFields.Where(f => f.FieldId != null))
                {
                    if (!BasicFieldContexts.ContextsById.TryGetValue((Guid)mandatoryBasicField.FieldId, out var context))
                    {
                        continue;
                    }

                    if (!BasicFieldContexts.IsBasicFieldPropertySet((Guid)mandatoryBasicField.FieldId, false))
                    {
                        await context.UpdateValuesToDefault(mandatoryBasicField);
                    }
                }
                RaisePropertyChanged(nameof(Item));
                RaisePropertyChanged(nameof(AssetViewModel));
            }
        }

        /// <summary>
        /// Announces the saved asset's ID to subscribers once saving is done.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<AssetAddedEvent>().Publish(Item.Id);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, switching SelectedTab to the
        /// page holding the problem: tab 2 for custom fields and tab 0 for name, type and basic
        /// fields.
        /// </summary>
        protected override bool Validate()
        {
            if (customFieldNodes.Any(x => x.Node.Valid == false))
            {
                ShowDialog(NotAllCustomFieldsValid, CoustomFieldsInvalid, OK);
                SelectedTab = 2;
                OnError();
                return false;
            }

            // AssetType is null-checked here, so the later Item.AssetType.BasicFields accesses
            // only run once a type with a non-blank path is selected.
            if (string.IsNullOrWhiteSpace(Item.Name) ||
                string.IsNullOrWhiteSpace(Item.AssetType?.FullPath))
            {
                ShowDialog(TextResources.MandatoryFieldsNotFilled_Text, TextResources.MandatoryFieldsNotFilled_Title, OK);
                SelectedTab = 0;
                return false;
            }

            // These queries are deferred and are evaluated again on each Any, Count, foreach or
            // Select below.
            var mandatoryBasicFields = Item.AssetType.BasicFields.Where(f => f.IsMandatory && f.FieldId.HasValue);
            var unsupportedMandatoryBasicFields = mandatoryBasicFields.Where(f => !BasicFieldContexts.ContextsById.ContainsKey(f.FieldId.Value));
            var mandatoryBasicFieldsWithInvalidValues = mandatoryBasicFields.Where(f => BasicFieldContexts.ContextsById.ContainsKey(f.FieldId.Value) && !BasicFieldContexts.IsBasicFieldPropertySet(f.FieldId.Value, AutogenerateInventoryNumber));

            // Unsupported mandatory fields only trigger an information dialog with their count and
            // do not fail validation. For example, two unsupported IDs show the count 2 and the
            // checks carry on.
            if (unsupportedMandatoryBasicFields.Any())
            {
                ShowDialog(string.Format(NotSupportedMandatoryBasicFieldFound, unsupportedMandatoryBasicFields.Count()),
                    BasicFieldInformation_Title, OK);
                foreach (var affectedField in unsupportedMandatoryBasicFields)
                {
                    Logger.LogObject(affectedField, "Found not supported Mandatory BasicField");
                }
            }
            if (mandatoryBasicFieldsWithInvalidValues.Any())
            {
                // Unsupported IDs are excluded from mandatoryBasicFieldsWithInvalidValues, so
                // this ContextsById lookup finds every field.
                var notSetMandatoryBasicFieldNames = string.Join(", ", mandatoryBasicFieldsWithInvalidValues.Select(f => BasicFieldContexts.ContextsById[f.FieldId.Value].DisplayTextResource));
                var text = string.Format(MandatoryFieldsMissingValue, notSetMandatoryBasicFieldNames);
                ShowDialog(text, BasicFieldInformation_Title, OK);
                // Unlike the custom field branch, this failure does not call OnError.
                SelectedTab = 0;
                return false;
            }

            return true;
        }

        protected override Task BeforeValidation()
        {
            // Copies the edited custom field values and the autogenerate choice onto Item.
            Item.SingleFieldValues = assetCustomFieldService.ComposeValues(customFieldNodes);
            Item.AutoGenerateInventoryNumber = AutogenerateInventoryNumber;
            return Task.CompletedTask;
        }

        #endregion Overrides

    }
}
