/*
 * Lets the user change chosen fields on several assets at once, reusing the single-asset editor it
 * derives from. On navigation it loads every asset whose id is passed and builds one shared Item
 * that holds a value only where all loaded assets agree. Each Is...Active flag lives in a
 * dictionary keyed by property name, together with an action that copies that property from Item
 * onto an asset. On save it validates Item and each active property, builds one new Asset per
 * loaded asset, applies every active copier, stores the batch and publishes a change event per
 * asset.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Logging;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Utility;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    /// <summary>
    /// Each flag decides whether one field of the shared Item is written to all loaded assets on
    /// save; an inactive field keeps whatever GetAssetsToSave copies from each original asset, or
    /// whatever a new Asset holds.
    /// </summary>
    public class MultiEditAssetViewModel : NewAssetPageViewModel
    {
        public bool IsAssetNameActive
        {
            // Reading a flag goes through GetPropertyActiveStateInfo, which adds an inactive entry
            // for an unseen key, so a flag that was never set reads false.
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Name)).IsActive; }
            set
            {
                // The copier reads Item.Name when it runs at save time, not when the flag is set,
                // so edits made after ticking the flag are still applied.
                this.SetPropertyActiveStateInfo(nameof(Item.Name), value, a => a.Name = this.Item.Name);
            }
        }

        public bool IsAssetTypeActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.AssetType)).IsActive; }
            set
            {
                // The id and the AssetType object are copied together; AssetTypeId is not in
                // GetAssetsToSave's initializer, so only an active flag sets it on the saved
                // asset.
                this.SetPropertyActiveStateInfo(nameof(Item.AssetType), value, a =>
                {
                    a.AssetTypeId = this.Item.AssetTypeId;
                    a.AssetType = this.Item.AssetType;
                });
            }
        }

        public bool IsAssetStateActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.State)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.State), value, a =>
                {
                    a.State = this.Item.State;
                });
            }
        }

        public bool IsDescriptionActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Description)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Description), value, a =>
                {
                    a.Description = this.Item.Description;
                });
            }
        }

        public bool IsModelActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Model)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Model), value, a =>
                {
                    a.Model = this.Item.Model;
                });
            }
        }

        public bool IsSerialNumberActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.SerialNumber)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.SerialNumber), value, a =>
                {
                    a.SerialNumber = this.Item.SerialNumber;
                });
            }
        }


        public bool IsAssetCollectionActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.AssetCollection)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.AssetCollection), value, a =>
                {
                    a.AssetCollection = this.Item.AssetCollection;
                });
            }
        }

        public bool IsContactActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Contact)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Contact), value, a =>
                {
                    // ContactId is not copied from the original asset in GetAssetsToSave, so only
                    // an active flag gives the saved asset a contact.
                    a.ContactId = this.Item.ContactId;
                    a.Contact = Item.Contact;
                });
            }
        }

        public bool IsLocationActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Location)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Location), value, a =>
                {
                    // LocationId is first copied from each original asset in GetAssetsToSave; when
                    // this flag is active, this copier overwrites it with Item's value.
                    a.LocationId = this.Item.LocationId;
                    a.Location = this.Item.Location;
                });
            }
        }

        public bool IsDepartmentActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Department)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Department), value, a =>
                {
                    a.DepartmentId = this.Item.DepartmentId;
                    a.Department = this.Item.Department;
                });
            }
        }

        public bool IsCostCenterActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.CostCenter)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.CostCenter), value, a =>
                {
                    a.CostCenterId = this.Item.CostCenterId;
                    a.CostCenter = this.Item.CostCenter;
                });
            }
        }

        public bool IsManufacturerActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Manufacturer)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Manufacturer), value, a =>
                {
                    a.ManufacturerId = this.Item.ManufacturerId;
                    a.Manufacturer = this.Item.Manufacturer;
                });
            }
        }

        public bool IsServicePartnerActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.ServicePartner)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.ServicePartner), value, a =>
                {
                    a.ServicePartnerId = this.Item.ServicePartnerId;
                    a.ServicePartner = this.Item.ServicePartner;
                });
            }
        }

        public bool IsVendorActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Vendor)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Vendor), value, a =>
                {
                    a.VendorId = this.Item.VendorId;
                    a.Vendor = this.Item.Vendor;
                });
            }
        }

        public bool IsContractActive
        {
            get { return this.GetPropertyActiveStateInfo(nameof(Item.Contract)).IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo(nameof(Item.Contract), value, a =>
                {
                    a.ContractId = this.Item.ContractId;
                    a.Contract = Item.Contract;
                });
            }
        }


        public bool IsDateOfPurchaseActive
        {
            // Finance fields use dotted keys such as "Finance.PurchaseDate";
            // AnyFinancePropertyActive matches them by the "Finance" prefix and
            // GetPropertyValidationName keeps only the part after the last dot.
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.PurchaseDate)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.PurchaseDate)}", value, a =>
                {
                    // The null-conditional read yields null when Item has no Finance object.
                    a.Finance.PurchaseDate = this.Item.Finance?.PurchaseDate;
                });
            }
        }

        public bool IsPriceActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.Price)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.Price)}", value, a =>
                {
                    a.Finance.Price = this.Item.Finance?.Price;
                });
            }
        }

        public bool IsDepreciationPeriodActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.DepreciationPeriod)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.DepreciationPeriod)}", value, a =>
                {
                    a.Finance.DepreciationPeriod = this.Item.Finance?.DepreciationPeriod;
                });
            }
        }

        public bool IsAcquisitionKindsActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.AcquisitionKind)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.AcquisitionKind)}", value, a =>
                {
                    a.Finance.AcquisitionKind = this.Item.Finance.AcquisitionKind;
                });
            }
        }

        public bool IsRecoveryValueActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.RecoveryValue)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.RecoveryValue)}", value, a =>
                {
                    a.Finance.RecoveryValue = this.Item.Finance?.RecoveryValue;
                });
            }
        }

        public bool IsAdditionalCostsActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.AdditionalCosts)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.AdditionalCosts)}", value, a =>
                {
                    a.Finance.AdditionalCosts = this.Item.Finance?.AdditionalCosts;
                });
            }
        }

        public bool IsRateActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.Rate)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.Rate)}", value, a =>
                {
                    a.Finance.Rate = this.Item.Finance?.Rate;
                });
            }
        }

        public bool IsDurationActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.Duration)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.Duration)}", value, a =>
                {
                    a.Finance.Duration = this.Item.Finance?.Duration;
                });
            }
        }

        public bool IsWarrantyUntilActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.WarrantyUntil)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.WarrantyUntil)}", value, a =>
                {
                    a.Finance.WarrantyUntil = this.Item.Finance?.WarrantyUntil;
                });
            }
        }

        public bool IsExtensionCostActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.ExtensionCost)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.ExtensionCost)}", value, a =>
                {
                    a.Finance.ExtensionCost = this.Item.Finance?.ExtensionCost;
                });
            }
        }

        public bool IsResponseTimeActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.ResponseTime)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.ResponseTime)}", value, a =>
                {
                    a.Finance.ResponseTime = this.Item.Finance?.ResponseTime;
                });
            }
        }

        public bool IsResponseTimeKindActive
        {
            get { return this.GetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.ResponseTimeKind)}").IsActive; }
            set
            {
                this.SetPropertyActiveStateInfo($"{nameof(Item.Finance)}.{nameof(Item.Finance.ResponseTimeKind)}", value, a =>
                {
                    a.Finance.ResponseTimeKind = this.Item.Finance.ResponseTimeKind;
                });
            }
        }

        public bool AnyFinancePropertyActive
        {
            // Scans only keys already in the dictionary; with "Finance.Price" active it returns
            // true, and GetAssetsToSave then keeps the Finance object instead of setting it to
            // null.
            get => this.PropertiesStateInfo.Where(pi => pi.Key.StartsWith(nameof(Item.Finance))).Any(p => p.Value.IsActive);
        }

        /// <summary>
        /// Runs ExecuteMultiSaveCommand; its CanExecute follows ActivityState.IsIdle.
        /// </summary>
        public ICommand MultiSaveCommand { get; }
        /// <summary>
        /// Per-property state keyed by property name or "Finance.&lt;name&gt;": the active flag and
        /// the action that copies that property from Item onto an asset being saved. The action is
        /// null for entries created only by reading.
        /// </summary>
        private Dictionary<string, (bool IsActive, Action<Asset> SetValue)> PropertiesStateInfo { get; } = new Dictionary<string, (bool IsActive, Action<Asset> SetValue)>();
        /// <summary>
        /// Assets loaded in OnNavigatedTo; GetAssetsToSave builds one save object per entry and
        /// AfterSave publishes one event per entry. It stays empty when no ids were passed or
        /// loading failed.
        /// </summary>
        private List<Asset> targetAssets = new List<Asset>();

        public MultiEditAssetViewModel(INavigationService navigationService, DetailsViewModelOptions<AssetInfo, Asset> options, IAssetCustomFieldService assetCustomFieldService, IEventAggregator eventAggregator, IAcmpSettingsProvider acmpSettings, IToastService toastService, IBasePropertyValidator propertyValidator, IPermissions permissionService, IAcmpSchemaService acmpSchemaService)
            : base(navigationService, options, assetCustomFieldService, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
            this.MultiSaveCommand = new DelegateCommand(async () => await this.ExecuteMultiSaveCommand().ConfigureAwait(false)).ObservesCanExecute(() => this.ActivityState.IsIdle);
        }

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Base setup runs first; Item is then replaced by FillBaseItem.
            base.OnNavigatedTo(parameters);
            this.Title = $"Multi Edit";

            // Without an "Ids" parameter nothing is loaded and targetAssets stays empty, so
            // GetAssetsToSave yields an empty list.
            if (parameters.ContainsKey("Ids"))
            {
                parameters.TryGetValue<IEnumerable<Guid>>("Ids", out var ids);
                var items = await this.GetItems(ids).ConfigureAwait(false);
                // A null list means at least one asset failed to load; Item is then not rebuilt
                // and targetAssets stays empty.
                if (items == null)
                    return;
                await this.FillBaseItem(items).ConfigureAwait(false);
                this.targetAssets = items;
            }
        }

        /// <summary>
        /// Loads assets one by one in id order; the first failed load discards everything and
        /// returns null, so the caller gets all or nothing. An empty id list yields an empty list.
        /// </summary>
        private async Task<List<Asset>> GetItems(IEnumerable<Guid> assetIds)
        {
            var items = new List<Asset>();
            foreach (var id in assetIds)
            {
                var (error, item) = await this.DataStoreProvider.GetDataStore<AssetInfo, IItemDataStore<Asset>>().GetItem(id).ConfigureAwait(false);
                if (error.IsSuccessful)
                    items.Add(item);
                else
                    return null;
            }

            return items;
        }

        /// <summary>
        /// Builds Item as the common ground of the loaded assets: a property keeps the first
        /// asset's value when every other asset shows the same ToString text, and is cleared
        /// otherwise. Example: models "X", "X", "Y" give a null Model; models "X", "X", "X" give
        /// "X".
        /// </summary>
        private async Task FillBaseItem(List<Asset> items)
        {
            using (this.Logger.TrackMethod(LogEntryLevel.Message))
            {
                // If another busy block is open, Item is left as it was.
                if (this.ActivityState.IsBusy)
                    return;
                using (this.ActivityState.BusyBlock())
                {
                    // Start from a fresh Asset; each public property that can be read and written
                    // is then set from the loaded assets.
                    this.Item = new Asset();

                    void SetFields(object obj)
                    {
                        foreach (var pi in GetComparableProperties(obj.GetType()))
                        {
                            var piType = pi.PropertyType;

                            if (piType.IsClass)
                                SetFields(piType);

                            var valuesDiffer = false;
                            // Each later asset is compared with the first; one mismatch is enough,
                            // so the loop stops at the first difference.
                            foreach (var asset in items.Skip(1))
                            {
                                // Comparison is by ToString text: null on both sides counts as
                                // equal, and two objects whose type keeps the default ToString
                                // print their type name and so also count as equal.
                                if (pi.GetValue(items[0])?.ToString() != pi.GetValue(asset)?.ToString())
                                {
                                    // A differing asset type is cleared through its id and a new
                                    // empty info object rather than by setting the property to
                                    // null.
                                    if (pi.PropertyType == typeof(AssetType))
                                    {
                                        this.Item.AssetTypeId = Guid.Empty;
                                        this.Item.AssetTypeInfo = new AssetTypeInfo();
                                    }
                                    else
                                        pi.SetValue(this.Item, null);
                                    // when it stays false the first item's value is copied.
                                    valuesDiffer = true;
                                    break;
                                }
                            }

                            if (!valuesDiffer)
                                pi.SetValue(this.Item, pi.GetValue(items[0]));
                        }
                    }

                    SetFields(this.Item);

                    // Custom field values are processed only when both the field values and the
                    // asset type came out of the merge as non-null.
                    if (this.Item.SingleFieldValues != null && this.Item.AssetType != null)
                        await this.ProcessCustomFields(this.Item.SingleFieldValues, this.Item.AssetType, true).ConfigureAwait(false);

                    // The inventory number is blanked with auto-generation off, and both link
                    // lists are reset to default, whatever the merge produced.
                    this.Item.AutoGenerateInventoryNumber = false;
                    this.Item.InventoryNumber = string.Empty;
                    this.Item.DocumentLinks = default;
                    this.Item.AssetLinks = default;

                    // Raised once, after all fields are set, so bindings read the finished Item.
                    this.RaisePropertyChanged(nameof(this.Item));
                    await Task.CompletedTask.ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Only public instance properties with both a getter and a setter take part in the merge.
        /// </summary>
        IEnumerable<PropertyInfo> GetComparableProperties(Type type) => type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(pi => pi.CanWrite && pi.CanRead);

        /// <summary>
        /// Every custom field of the new type is rebuilt from its DefaultValue, so custom values
        /// merged in FillBaseItem are replaced when the type changes.
        /// </summary>
        protected override void OnSelectedAssetTypeChanged(AssetType newValue)
        {
            // Runs on the main thread and is not awaited; each new type's custom fields start with
            // their default values. A field without an id throws, which is logged and shown.
            global::Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await this.ProcessCustomFields(newValue.CustomFields.Select(x => new CustomFieldValue() { FieldId = x.FieldId ?? throw new NotSupportedException(), Value = x.DefaultValue }), newValue, true);
                }
                catch (Exception e)
                {
                    this.Logger.LogException(e, "Processing custom fields failed");
                    this.ShowDialog(e.Message, TextResources.Error, TextResources.OK);
                }
            });
        }

        /// <summary>
        /// Order: general validation, then validation of each active property, then building and
        /// storing the batch; any failure returns before anything is saved, and a successful save
        /// navigates back.
        /// </summary>
        private async Task ExecuteMultiSaveCommand()
        {
            using (this.Logger.TrackMethod(LogEntryLevel.Message))
            {
                using (this.ActivityState.BusyBlock())
                {
                    await this.BeforeValidation();
                    // When Validate fails it has already shown its own dialog and chosen a tab.
                    if (!this.Validate())
                    {
                        this.OnError();
                        return;
                    }

                    // Only active properties are checked, because inactive ones are not taken from
                    // Item.
                    foreach (var propKvp in this.PropertiesStateInfo)
                    {
                        if (propKvp.Value.IsActive)
                        {
                            var validateKey = propKvp.Key;
                            // Asset type and state are validated under the names of the view
                            // model's selection properties, not the Item property names.
                            switch (validateKey)
                            {
                                case nameof(this.Item.AssetType):
                                    validateKey = nameof(this.AssetViewModel.SelectedAssetType);
                                    break;
                                case nameof(this.Item.State):
                                    validateKey = nameof(this.AssetViewModel.SelectedAssetState);
                                    break;
                            }

                            // "Finance.Price" becomes "Price" before GetFullName resolves it;
                            // "Name" passes unchanged.
                            validateKey = this.GetPropertyValidationName(validateKey);

                            // A property the validator does not know is logged and skipped rather
                            // than failing the save.
                            if (this.PropertyValidator.Contains(validateKey))
                            {
                                if (!this.PropertyValidator.Validate(this, validateKey))
                                {
                                    // The first invalid property stops the loop, so nothing is
                                    // saved.
                                    ShowDialog(TextResources.NotAllFieldsValid);
                                    return;
                                }
                            }
                            else
                            {
                                this.Logger.LogWarning($"Property: {propKvp.Key}, ValidatorProperty: {validateKey} was not found in PropertyValidator. Not necessary a problem.");
                            }
                        }
                    }

                    var assets = this.GetAssetsToSave();
                    // All assets go to the store in one SaveItems call; on error a dialog is shown
                    // and the page stays open.
                    var error = await this.DataStoreProvider.GetDataStore<AssetInfo, ISaveableDataStore<Asset>>().SaveItems(assets.ToArray());
                    if (error.IsError)
                    {
                        this.ShowDialog(error.ToLocalizedString(), TextResources.Error, TextResources.OK);
                        this.OnError();
                        return;
                    }

                    // Change events are published before navigating back with an Ok result.
                    this.AfterSave();
                    await this.NavigationService.GoBackAsync((NavigationConsts.Parameters.GoBack, ErrorCode.Ok)).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Keeps only the text after the last dot, so "Finance.ResponseTime" becomes "ResponseTime"
        /// and a key without a dot passes unchanged, then maps it through
        /// AssetViewModel.GetFullName.
        /// </summary>
        private string GetPropertyValidationName(string key)
        {
            var lastDot = key.LastIndexOf('.');
            if (lastDot > -1)
                key = key.Substring(lastDot + 1);

            return AssetViewModel.GetFullName(key);
        }

        /// <summary>
        /// Builds a new Asset per target asset instead of saving the loaded ones. Id, name, state,
        /// collection and the listed related ids come from the original, then each active copier
        /// overwrites its field with Item's value. Example: two assets in locations A and B, with
        /// location active and Item.LocationId C, are both saved with C; with location inactive
        /// they keep A and B.
        /// </summary>
        private List<Asset> GetAssetsToSave()
        {
            using (this.Logger.TrackMethod(LogEntryLevel.Message))
            {
                var assets = new List<Asset>();

                foreach (var asset in targetAssets)
                {
                    var saveAsset = new Asset
                    {
                        Id = asset.Id,
                        Name = asset.Name,
                        LocationId = asset.LocationId,
                        DepartmentId = asset.DepartmentId,
                        CostCenterId = asset.CostCenterId,
                        ManufacturerId = asset.ManufacturerId,
                        ServicePartnerId = asset.ServicePartnerId,
                        VendorId = asset.VendorId,
                        ContractId = asset.ContractId,
                        State = asset.State,
                        AssetCollectionId = asset.AssetCollectionId
                    };

                    foreach (var propKvp in this.PropertiesStateInfo)
                    {
                        // Entries created only by a getter have a null action and are skipped.
                        if (propKvp.Value.IsActive && propKvp.Value.SetValue != null)
                            propKvp.Value.SetValue(saveAsset);
                    }

                    // Finance is dropped entirely unless at least one Finance flag is active.
                    if (!this.AnyFinancePropertyActive)
                        saveAsset.Finance = null;

                    saveAsset.AssetLinks = null;
                    saveAsset.DocumentLinks = null;

                    // Custom field values are taken from Item for every asset, whatever the flags
                    // say.
                    saveAsset.SingleFieldValues = this.Item.SingleFieldValues;

                    assets.Add(saveAsset);
                }

                return assets;
            }
        }

        (bool IsActive, Action<Asset> SetValue) GetPropertyActiveStateInfo(string propertyName)
        {
            // Reading an unseen key inserts an inactive entry with no action, so the getters and
            // Validate grow the dictionary as a side effect.
            if (!this.PropertiesStateInfo.ContainsKey(propertyName))
                this.PropertiesStateInfo[propertyName] = (false, null);
            return this.PropertiesStateInfo[propertyName];
        }

        void SetPropertyActiveStateInfo(string propertyName, bool state, Action<Asset> setValue)
        {
            // A null property name signals that every property changed, so all flags and
            // AnyFinancePropertyActive refresh together.
            this.PropertiesStateInfo[propertyName] = (state, setValue);
            this.RaisePropertyChanged(null);
        }

        /// <summary>
        /// Publishes one AssetChangedEvent per target asset id, called after a successful save.
        /// </summary>
        protected override void AfterSave()
        {
            foreach (var asset in this.targetAssets)
                this.EventAggregator.GetEvent<Events.AssetChangedEvent>().Publish(asset.Id);
        }

        protected override bool Validate()
        {
            // A custom field node fails only when it parses input, has input enabled and is
            // invalid; the dialog then switches to tab 2.
            if (this.CustomFieldsNodes.Where(n => n is IParsable).Any(x => !x.Valid && ((IParsable)x).EnableInput))
            {
                this.ShowDialog(TextResources.NotAllCustomFieldsValid, TextResources.CoustomFieldsInvalid, TextResources.OK);
                this.SelectedTab = 2;
                this.OnError();
                return false;
            }

            // Name and asset type are mandatory only when their flag is active, because an
            // inactive one keeps each asset's own value.
            if (this.GetPropertyActiveStateInfo(nameof(Item.Name)).IsActive && string.IsNullOrWhiteSpace(this.Item.Name)
               || this.GetPropertyActiveStateInfo(nameof(Item.AssetType)).IsActive && string.IsNullOrWhiteSpace(this.Item.AssetType?.FullPath))
            {
                this.ShowDialog(TextResources.MandatoryFieldsNotFilled_Text, TextResources.MandatoryFieldsNotFilled_Title, TextResources.OK);
                this.SelectedTab = 0;
                return false;
            }


            // Mandatory basic fields of the chosen type are checked in two groups; the queries are
            // lazy and run again on each Any, Count or loop.
            if (this.Item.AssetType != null && this.Item.AssetType.BasicFields != null)
            {
                var mandatoryBasicFields = this.Item.AssetType.BasicFields.Where(f => f.IsMandatory && f.FieldId.HasValue);
                // Fields without a known context cannot be checked here; they are reported with a
                // count and logged, but do not fail validation.
                var notSupportedMandatoryBasicFieldsWhichWouldValidateToTrue = mandatoryBasicFields.Where(f => !this.BasicFieldContexts.ContextsById.ContainsKey(f.FieldId.Value));
                // Fields with a context fail when their value on Item is unset, ignoring the
                // inventory number, and the mapped property is active.
                var notAlwaysSetPropertiesSetAvtiveState = mandatoryBasicFields.Where(f => this.BasicFieldContexts.ContextsById.ContainsKey(f.FieldId.Value) && !this.BasicFieldContexts.IsBasicFieldPropertySet(f.FieldId.Value, ignoreInventoryNumber: true) && this.GetPropertyActiveStateInfo(this.GetWithSetPropertyBasicFieldPropertyName(f.FieldId.Value)).IsActive);

                if (notSupportedMandatoryBasicFieldsWhichWouldValidateToTrue.Any())
                {
                    this.ShowDialog(string.Format(TextResources.NotSupportedMandatoryBasicFieldFound, notSupportedMandatoryBasicFieldsWhichWouldValidateToTrue.Count()), TextResources.BasicFieldInformation_Title, TextResources.OK);
                    foreach (var field in notSupportedMandatoryBasicFieldsWhichWouldValidateToTrue)
                        this.Logger.LogObject(field, "Found not supported Mandatory BasicField");
                }

                if (notAlwaysSetPropertiesSetAvtiveState.Any())
                {
                    // Joins the display texts of the failing fields, so two fields give "A, B" in
                    // the message.
                    var foundFieldDisplayString = string.Join(", ", notAlwaysSetPropertiesSetAvtiveState.Select(f => this.BasicFieldContexts.ContextsById[f.FieldId.Value].DisplayTextResource));
                    var notFilledText = string.Format(TextResources.MandatoryFieldsMissingValue, foundFieldDisplayString);
                    this.ShowDialog(notFilledText, TextResources.BasicFieldInformation_Title, TextResources.OK);
                    this.SelectedTab = 0;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prefers the context's BasePropertyName and falls back to MandatoryPropertyName when that
        /// is null or empty; the result is the key looked up in PropertiesStateInfo.
        /// </summary>
        private string GetWithSetPropertyBasicFieldPropertyName(Guid fieldId)
        {
            var context = this.BasicFieldContexts.ContextsById[fieldId];
            var propertyName = context.BasePropertyName;
            if (string.IsNullOrEmpty(propertyName))
                propertyName = context.MandatoryPropertyName;
            return propertyName;
        }
    }
}
