/*
 * Gives each fixed asset field a BasicFieldContext with a constant GUID, the asset property that
 * must hold a value, an optional display property and a text resource, then attaches an async
 * delegate that writes that field's default into the asset. The asset is fetched through the
 * getAssetItem delegate on every use, so checks and updates act on whatever asset it returns at
 * that moment. IsBasicFieldPropertySet tests the named property by reflection. Lookup defaults are
 * GUID strings that GetItemAsync resolves through a data store, and the record's Id and display
 * name are copied onto the asset.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class BasicFieldContexts
    {
        private readonly ILogger logger;
        /// <summary>
        /// Called on each use instead of capturing one asset, so a replaced asset is picked up
        /// without rebuilding the contexts.
        /// </summary>
        private readonly Func<Asset> getAssetItem;
        private readonly IDataStoreProvider dataStoreProvider;

        public Dictionary<Guid, BasicFieldContext> ContextsById { get; }

        public BasicFieldContext Manufacturer { get; private set; }

        public BasicFieldContext CostCenter { get; private set; }

        public BasicFieldContext ServicePartner { get; private set; }

        public BasicFieldContext Contact { get; private set; }

        public BasicFieldContext Department { get; private set; }

        public BasicFieldContext Vendor { get; private set; }

        public BasicFieldContext Location { get; private set; }

        public BasicFieldContext Model { get; private set; }

        public BasicFieldContext SerialNumber { get; private set; }

        public BasicFieldContext InventoryNumber { get; private set; }

        public BasicFieldContext Contract { get; private set; }

        public BasicFieldContexts(ILogger logger, Func<Asset> getAssetItem, IDataStoreProvider dataStoreProvider)
        {
            this.logger = logger;
            this.getAssetItem = getAssetItem;
            // Contexts must exist before their delegates are attached. The delegates read
            // dataStoreProvider only when they run, so assigning it last works as long as none
            // runs inside the constructor.
            this.InitializeContexts();
            this.InitializeUpdateFunctions();

            // Keys the eleven contexts by their GUIDs; ToDictionary throws ArgumentException if
            // two contexts share a FieldId.
            ContextsById = new[] { Manufacturer, CostCenter, ServicePartner, Contact, Department, Vendor, Location, Model, SerialNumber, InventoryNumber, Contract }.ToDictionary(x => x.FieldId, y => y);
            this.dataStoreProvider = dataStoreProvider;
        }

        private void InitializeContexts()
        {
            Manufacturer = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{4097E900-ADE8-4658-B3FF-F9326828EDB8}"),
                MandatoryPropertyName = nameof(Asset.ManufacturerId),
                BasePropertyName = nameof(Asset.Manufacturer),
                DisplayTextResource = TextResources.Manufacturer
            };
            CostCenter = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{4D85CDAA-11FF-47A7-A5E6-A2344DA75769}"),
                MandatoryPropertyName = nameof(Asset.CostCenterId),
                BasePropertyName = nameof(Asset.CostCenter),
                DisplayTextResource = TextResources.CostCenter
            };
            ServicePartner = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{83A5CC93-F587-4D2F-98D5-276268AB6B97}"),
                MandatoryPropertyName = nameof(Asset.ServicePartnerId),
                BasePropertyName = nameof(Asset.ServicePartner),
                DisplayTextResource = TextResources.ServicePartner
            };
            Contact = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{ABC546D9-3919-4DEE-9FA2-9B4866747D8F}"),
                MandatoryPropertyName = nameof(Asset.ContactId),
                BasePropertyName = nameof(Asset.Contact),
                DisplayTextResource = TextResources.Contact
            };
            Department = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{79506DB0-2931-46F4-8767-5F254CC9ABED}"),
                MandatoryPropertyName = nameof(Asset.DepartmentId),
                BasePropertyName = nameof(Asset.Department),
                DisplayTextResource = TextResources.Department
            };
            Vendor = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{9B267317-5C32-48D7-B877-1F58026F0D26}"),
                MandatoryPropertyName = nameof(Asset.VendorId),
                BasePropertyName = nameof(Asset.Vendor),
                DisplayTextResource = TextResources.Vendor
            };
            Location = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{52B6F97B-3A82-4A07-9E6B-64E1FE618CD7}"),
                MandatoryPropertyName = nameof(Asset.LocationId),
                BasePropertyName = nameof(Asset.Location),
                DisplayTextResource = TextResources.Location
            };
            // Model, SerialNumber and InventoryNumber have no separate display property, because
            // the mandatory property is the value itself.
            Model = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{D71C45B5-4F00-4442-9D26-D5827C232C25}"),
                MandatoryPropertyName = nameof(Asset.Model),
                DisplayTextResource = TextResources.Model
            };
            SerialNumber = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{AD77DFA0-DC0B-4264-A59E-251DE6293D0C}"),
                MandatoryPropertyName = nameof(Asset.SerialNumber),
                DisplayTextResource = TextResources.SerialNumber
            };
            InventoryNumber = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{B5855E24-0138-4CF1-B0E2-CEA2C3A28D1D}"),
                MandatoryPropertyName = nameof(AssetInfo.InventoryNumber),
                DisplayTextResource = TextResources.InventoryNumber
            };
            Contract = new BasicFieldContext()
            {
                FieldId = Guid.Parse("{E8D28949-C99E-4E3A-834F-88E779737424}"),
                MandatoryPropertyName = nameof(Asset.ContractId),
                BasePropertyName = nameof(Asset.Contract),
                DisplayTextResource = TextResources.Contract
            };
        }

        /// <summary>
        /// Returns false with a warning for an unknown field id or a missing property. For example,
        /// a Manufacturer field with ManufacturerId null gives false, and a SerialNumber of ""
        /// gives false.
        /// </summary>
        public bool IsBasicFieldPropertySet(Guid fieldId, bool ignoreInventoryNumber)
        {
            if (ContextsById.ContainsKey(fieldId))
            {
                var propertyName = ContextsById[fieldId].MandatoryPropertyName;
                // With ignoreInventoryNumber set, the inventory number field counts as filled
                // whatever its value, before any reflection runs.
                if (propertyName == nameof(AssetInfo.InventoryNumber) && ignoreInventoryNumber)
                {
                    return true;
                }

                // GetProperty looks on the runtime type of the asset and returns null when no
                // public property has that name.
                var property = getAssetItem().GetType().GetProperty(propertyName);
                if (property == null)
                {
                    logger.LogWarning($"No Property found BasicField FieldId {fieldId} with the name {propertyName}");
                    return false;
                }

                var value = property.GetValue(getAssetItem());

                // Strings count as set only when non-empty; any other type counts when non-null,
                // so a non-nullable value type, being boxed, always counts as set.
                if (property.PropertyType == typeof(string))
                {
                    return !String.IsNullOrEmpty((string)value);
                }
                else
                {
                    return value != null;
                }
            }
            logger.LogWarning($"Got BasicField FieldId {fieldId} which has no corresponding context");
            return false;
        }

        /// <summary>
        /// Parses the text first; a null or malformed string logs a warning and yields null instead
        /// of throwing.
        /// </summary>
        public async Task<T> GetItemAsync<TInfo, T>(string guid) where TInfo : UniqueIdentifiableData where T : AcmpData
        {
            var targetDataStoreName = typeof(TInfo).Name;
            if (Guid.TryParse(guid, out Guid Id))
            {
                return await this.GetItemAsync<TInfo, T>(Id).ConfigureAwait(false);
            }
            logger.LogWarning($"Got invalid guid '{guid}' format for type {targetDataStoreName} to parse in {nameof(BasicFieldContext)}");
            return null;
        }

        /// <summary>
        /// The store is picked by the TInfo type together with IItemDataStore&lt;T&gt;. The first
        /// element of the returned tuple carries the success flag, and on failure the method logs
        /// its value and returns null.
        /// </summary>
        public async Task<T> GetItemAsync<TInfo, T>(Guid guid) where TInfo : UniqueIdentifiableData where T : AcmpData
        {
            var targetDataStoreName = typeof(TInfo).Name;
            var itemResult = await this.dataStoreProvider.GetDataStore<TInfo, IItemDataStore<T>>().GetItem(guid).ConfigureAwait(false);
            if (itemResult.Item1.IsSuccessful)
            {
                return itemResult.item;
            }
            logger.LogWarning($"Received error {itemResult.Item1.Value} for '{guid}' in DataStore for type {targetDataStoreName}");
            return null;
        }

        /// <summary>
        /// For lookup fields a failed or missing lookup yields null, and the ?. operators then
        /// clear both the Id and the display name on the asset.
        /// </summary>
        private void InitializeUpdateFunctions()
        {
            this.Manufacturer.UpdateValuesToDefault = async (field) =>
            {
                var company = await this.GetItemAsync<CompanyInfo, Company>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.ManufacturerId = company?.Id;
                asset.Manufacturer = company?.Name;
            };

            this.CostCenter.UpdateValuesToDefault = async (field) =>
            {
                var costCenter = await this.GetItemAsync<CostCenterInfo, CostCenter>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.CostCenterId = costCenter?.Id;
                asset.CostCenter = costCenter?.Name;
            };

            this.ServicePartner.UpdateValuesToDefault = async (field) =>
            {
                var company = await this.GetItemAsync<CompanyInfo, Company>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.ServicePartnerId = company?.Id;
                asset.ServicePartner = company?.Name;
            };
            this.Contact.UpdateValuesToDefault = async (field) =>
            {
                var contact = await this.GetItemAsync<ContactInfo, Contact>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.ContactId = contact?.Id;
                // Contacts show FullName rather than Name.
                asset.Contact = contact?.FullName;
            };
            this.Department.UpdateValuesToDefault = async (field) =>
            {
                var department = await this.GetItemAsync<DepartmentInfo, Department>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.DepartmentId = department?.Id;
                asset.Department = department?.Name;
            };
            this.Vendor.UpdateValuesToDefault = async (field) =>
            {
                var company = await this.GetItemAsync<CompanyInfo, Company>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.VendorId = company?.Id;
                asset.Vendor = company?.Name;
            };
            this.Location.UpdateValuesToDefault = async (field) =>
            {
                var location = await this.GetItemAsync<LocationInfo, Location>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.LocationId = location?.Id;
                asset.Location = location?.Name;
            };
            // Plain text fields copy DefaultValue unchanged; awaiting a completed task only gives
            // the lambda the async shape the delegate expects.
            this.Model.UpdateValuesToDefault = async (field) =>
            {
                this.getAssetItem().Model = field.DefaultValue;
                await Task.CompletedTask.ConfigureAwait(false);
            };
            this.SerialNumber.UpdateValuesToDefault = async (field) =>
            {
                this.getAssetItem().SerialNumber = field.DefaultValue;
                await Task.CompletedTask.ConfigureAwait(false);
            };
            this.InventoryNumber.UpdateValuesToDefault = async (field) =>
            {
                this.getAssetItem().InventoryNumber = field.DefaultValue;
                await Task.CompletedTask.ConfigureAwait(false);
            };
            // Same lookup pattern as the other reference fields, resolved through the contract
            // store.
            this.Contract.UpdateValuesToDefault = async (field) =>
            {
                var company = await this.GetItemAsync<ContractInfo, Contract>(field.DefaultValue).ConfigureAwait(false);
                var asset = this.getAssetItem();
                asset.ContractId = company?.Id;
                asset.Contract = company?.Name;
            };
        }
    }
}
