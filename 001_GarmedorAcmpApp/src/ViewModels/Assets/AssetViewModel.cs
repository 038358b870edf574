/*
 * Exposes one Asset as bindable properties for an edit form, reading and writing through to
 * whichever asset the injected delegate returns at that moment. Each setter writes only when the
 * value changes, then reports the change through the supplied callback. The reported name is built
 * by GetFullName, the same key the constructor uses to register validation rules. The constructor
 * builds validators for Name, Model and SerialNumber from the SaveAssets_V1 schema and a mandatory
 * check for the asset type.
 */
using Garmedor.Xamarin.Prism.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Prism.Mvvm;
using System;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Extensions;


namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetViewModel : BindableBase
    {
        /// <summary>
        /// Called with the new type after SelectedAssetType changes, before that change is reported
        /// through propertyChanged.
        /// </summary>
        private readonly Action<AssetType> onAssetTypeChanged;
        /// <summary>
        /// Receives the qualified property name, such as AssetViewModel.Name, after a setter
        /// changes the asset. The setters in this class report changes only through this callback,
        /// not through the BindableBase events.
        /// </summary>
        private readonly Action<string> propertyChanged;
        /// <summary>
        /// Invoked on every get and set rather than cached, so swapping the asset behind the
        /// delegate redirects every property without rebuilding this wrapper.
        /// </summary>
        private Func<Asset> item;



        /// <summary>
        /// Name, Model and SerialNumber accept null in their setters, unlike the other string
        /// properties, so a binding can clear them.
        /// </summary>
        public string Name
        {
            get => item()?.Name;
            set
            {
                if (item()?.Name != value)
                {
                    item().Name = value;
                    propertyChanged(GetFullName(nameof(Name)));
                }
            }
        }

        public AssetType SelectedAssetType
        {
            get => item()?.AssetType;
            set
            {
                // A null value is ignored, so the asset type cannot be cleared through this
                // property. Assigning the instance already set is also a no-op and fires no
                // callbacks.
                if (item()?.AssetType != value && value != null)
                {
                    item().AssetType = value;
                    // The id is updated together with the object, so after this setter the two
                    // never disagree.
                    item().AssetTypeId = value.Id;
                    // The callback runs before the change notification, so propertyChanged
                    // listeners already see whatever the callback changed.
                    onAssetTypeChanged(value);
                    propertyChanged(GetFullName(nameof(SelectedAssetType)));
                }
            }
        }

        public string Model
        {
            get => item()?.Model;
            set
            {
                if (item()?.Model != value)
                {
                    item().Model = value;
                    propertyChanged(GetFullName(nameof(Model)));
                }
            }
        }

        public string SerialNumber
        {
            get => item()?.SerialNumber;
            set
            {
                if (item()?.SerialNumber != value)
                {
                    item().SerialNumber = value;
                    propertyChanged(GetFullName(nameof(SerialNumber)));
                }
            }
        }

        public AssetState SelectedAssetState
        {
            get => item()?.State;
            set
            {
                if (item()?.State != value && value != null)
                {
                    item().State = value;
                    propertyChanged(GetFullName(nameof(SelectedAssetState)));
                }
            }
        }

        public string AssetCollection
        {
            get => item()?.AssetCollection;
            set
            {
                // Here and in the string setters down to Contract, a null value is dropped: the
                // old text stays and no notification is raised. An empty string still counts as a
                // change and is written.
                if (item()?.AssetCollection != value && value != null)
                {
                    item().AssetCollection = value;
                    propertyChanged(GetFullName(nameof(AssetCollection)));
                }
            }
        }

        public string Contact
        {
            get => item()?.Contact;
            set
            {
                if (item()?.Contact != value && value != null)
                {
                    item().Contact = value;
                    propertyChanged(GetFullName(nameof(Contact)));
                }
            }
        }

        public string Location
        {
            get => item()?.Location;
            set
            {
                if (item()?.Location != value && value != null)
                {
                    item().Location = value;
                    propertyChanged(GetFullName(nameof(Location)));
                }
            }
        }

        public string Department
        {
            get => item()?.Department;
            set
            {
                if (item()?.Department != value && value != null)
                {
                    item().Department = value;
                    propertyChanged(GetFullName(nameof(Department)));
                }
            }
        }

        public string CostCenter
        {
            get => item()?.CostCenter;
            set
            {
                if (item()?.CostCenter != value && value != null)
                {
                    item().CostCenter = value;
                    propertyChanged(GetFullName(nameof(CostCenter)));
                }
            }
        }

        public string Manufacturer
        {
            get => item()?.Manufacturer;
            set
            {
                if (item()?.Manufacturer != value && value != null)
                {
                    item().Manufacturer = value;
                    propertyChanged(GetFullName(nameof(Manufacturer)));
                }
            }
        }

        public string Vendor
        {
            get => item()?.Vendor;
            set
            {
                if (item()?.Vendor != value && value != null)
                {
                    item().Vendor = value;
                    propertyChanged(GetFullName(nameof(Vendor)));
                }
            }
        }

        public string ServicePartner
        {
            get => item()?.ServicePartner;
            set
            {
                if (item()?.ServicePartner != value && value != null)
                {
                    item().ServicePartner = value;
                    propertyChanged(GetFullName(nameof(ServicePartner)));
                }
            }
        }

        public string Contract
        {
            get => item()?.Contract;
            set
            {
                if (item()?.Contract != value && value != null)
                {
                    item().Contract = value;
                    propertyChanged(GetFullName(nameof(Contract)));
                }
            }
        }

        public double? AdditionalCosts
        {
            // Null propagation through Finance means an asset without a Finance object shows null
            // instead of throwing.
            get => item()?.Finance?.AdditionalCosts;
            set
            {
                // Finance values are written only when the asset already has a Finance object,
                // because this class never creates one. Without it the value is dropped silently
                // and no notification is sent. The comparison uses nullables, so changing Price
                // from null to 0 counts as a change and writes 0.
                if (item()?.Finance != null && item().Finance?.AdditionalCosts != value)
                {
                    item().Finance.AdditionalCosts = value;
                    propertyChanged(GetFullName(nameof(AdditionalCosts)));
                }
            }
        }

        public int? DepreciationPeriod
        {
            get => item()?.Finance?.DepreciationPeriod;
            set
            {
                if (item()?.Finance != null && item().Finance?.DepreciationPeriod != value)
                {
                    item().Finance.DepreciationPeriod = value;
                    propertyChanged(GetFullName(nameof(DepreciationPeriod)));
                }
            }
        }

        public int? Duration
        {
            get => item()?.Finance?.Duration;
            set
            {
                if (item()?.Finance != null && item().Finance?.Duration != value)
                {
                    item().Finance.Duration = value;
                    propertyChanged(GetFullName(nameof(Duration)));
                }
            }
        }

        public double? ExtensionCost
        {
            get => item()?.Finance?.ExtensionCost;
            set
            {
                if (item()?.Finance != null && item().Finance?.ExtensionCost != value)
                {
                    item().Finance.ExtensionCost = value;
                    propertyChanged(GetFullName(nameof(ExtensionCost)));
                }
            }
        }

        public double? Price
        {
            get => item()?.Finance?.Price;
            set
            {
                if (item()?.Finance != null && item().Finance?.Price != value)
                {
                    item().Finance.Price = value;
                    propertyChanged(GetFullName(nameof(Price)));
                }
            }
        }

        public double? Rate
        {
            get => item()?.Finance?.Rate;
            set
            {
                if (item()?.Finance != null && item().Finance?.Rate != value)
                {
                    item().Finance.Rate = value;
                    propertyChanged(GetFullName(nameof(Rate)));
                }
            }
        }

        public double? RecoveryValue
        {
            get => item()?.Finance?.RecoveryValue;
            set
            {
                if (item()?.Finance != null && item().Finance?.RecoveryValue != value)
                {
                    item().Finance.RecoveryValue = value;
                    propertyChanged(GetFullName(nameof(RecoveryValue)));
                }
            }
        }

        public int? ResponseTime
        {
            get => item()?.Finance?.ResponseTime;
            set
            {
                if (item()?.Finance != null  && item().Finance?.ResponseTime != value)
                {
                    item().Finance.ResponseTime = value;
                    propertyChanged(GetFullName(nameof(ResponseTime)));
                }
            }
        }




        #region Construction

        /// <summary>
        /// Rules are registered once per instance, keyed by GetFullName so they match the names the
        /// setters later pass to propertyChanged.
        /// </summary>
        public AssetViewModel(Func<Asset> item, IAcmpSchemaService acmpSchemaService, IBasePropertyValidator propertyValidator, Action<AssetType> onSelectedAssetTypeChanged, Action<string> propertyChanged)
        {
            this.onAssetTypeChanged = onSelectedAssetTypeChanged;
            this.item = item;
            this.propertyChanged = propertyChanged;

            //pre-complie property predicates
            var namePropertyPredicate = acmpSchemaService.GetSchema<SaveAssetsSchema>("SaveAssets_V1")?.GetApiSchemaElement<string>("Name")?.GetValidationPredicate();
            // If the schema or the element is missing, the predicate is null and the registered
            // rule accepts every value.
            var modelPropertyPredicate = acmpSchemaService.GetSchema<SaveAssetsSchema>("SaveAssets_V1")?.GetApiSchemaElement<string>("Model")?.GetValidationPredicate();
            // The schema is looked up again for each of the three elements. Each predicate maps a
            // string to a SchemaErrorCode, where Ok means the value is valid.
            var serialNumberPropertyPredicate = acmpSchemaService.GetSchema<SaveAssetsSchema>("SaveAssets_V1")?.GetApiSchemaElement<string>("SerialNumber")?.GetValidationPredicate();

            // Each rule returns null for a valid value, and otherwise the localized text of the
            // error code. When a value fails, the predicate runs a second time to produce that
            // text. The value is cast to string, so these rules expect string input.
            propertyValidator.Register(GetFullName(nameof(Name)), value => namePropertyPredicate == null || namePropertyPredicate((string)value) == Libs.Services.PublicApiSchema.SchemaErrorCode.Ok ? null : namePropertyPredicate((string)value).ToLocalizedString());
            propertyValidator.Register(GetFullName(nameof(Model)), value => modelPropertyPredicate == null || modelPropertyPredicate((string)value) == Libs.Services.PublicApiSchema.SchemaErrorCode.Ok ? null : modelPropertyPredicate((string)value).ToLocalizedString());
            propertyValidator.Register(GetFullName(nameof(SerialNumber)), value => serialNumberPropertyPredicate == null || serialNumberPropertyPredicate((string)value) == Libs.Services.PublicApiSchema.SchemaErrorCode.Ok ? null : serialNumberPropertyPredicate((string)value).ToLocalizedString());
            // This overload takes a boolean check and a fixed message, so a null asset type fails
            // with the Mandatory text.
            propertyValidator.Register(GetFullName(nameof(SelectedAssetType)), value => (AssetType)value != null, TextResources.Mandatory);
        }

        /// <summary>
        /// Prefixes a member name with the class name. For example, "Name" becomes
        /// "AssetViewModel.Name", which is the key shared by the validator registrations and the
        /// change notifications.
        /// </summary>
        public static string GetFullName(string name)
        {
            return string.Join(".", nameof(AssetViewModel), name);
        }

        #endregion
    }
}
