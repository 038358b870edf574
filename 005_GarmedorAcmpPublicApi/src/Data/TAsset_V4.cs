using Garmedor.Acmp.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// PublicApi Container für AssetInfo
    /// </summary>
    public class TAsset_V4
    {
        /* Operatoren */
        public static implicit operator Asset(TAsset_V4 right)
        {
            // Same mapping as the version 3 container, except that DocumentLinks hold
            // TDocumentLink_V2. SingleFieldValues, AssetLinks and DocumentLinks are treated as
            // empty when null. State is built only when AssetStateId is set and not IsNull;
            // otherwise it is left null.
            Asset result = new Asset()
            {
                Id = right.Id,
                Name = right.Name,
                InventoryNumber = right.InventoryNumber,
                AssetTypeId = right.AssetTypeId,
                Description = right.Description,
                Model = right.Model,
                SerialNumber = right.SerialNumber,
                AutoGenerateInventoryNumber = right.AutoGenerateInventoryNumber ?? false,
                State = right.AssetStateId?.IsNull == false
                        ? new AssetState()
                        {
                            Id = right.AssetStateId,
                            Caption_de = right.AssetStateDE,
                            Caption_en = right.AssetStateEN,
                        }
                        : null,

                AssetCollectionId = right.AssetCollectionId,
                AssetCollection = right.AssetCollection,
                ContactId = right.Contact?.ID,
                Contact = right.Contact?.FullName,
                LocationId = right.LocationId,
                Location = right.Location,
                DepartmentId = right.DepartmentId,
                Department = right.Department,
                CostCenterId = right.CostCenterId,
                CostCenter = right.CostCenter,
                ManufacturerId = right.ManufacturerId,
                Manufacturer = right.Manufacturer,
                VendorId = right.VendorId,
                Vendor = right.Vendor,
                ServicePartnerId = right.ServicePartnerId,
                ServicePartner = right.ServicePartner,
                ContractId = right.ContractId,
                Contract = right.Contract,

                Finance = right.Finance,

                SingleFieldValues = right.SingleFieldValues?.Select(x => (CustomFieldValue)x) ?? Enumerable.Empty<CustomFieldValue>(),
                AssetLinks = right.AssetLinks?.Select(x => (AssetLink)x).ToList() ?? new List<AssetLink>(),
                DocumentLinks = right.DocumentLinks?.Select<TDocumentLink_V2, AssetDocumentLinkInfo>(x => (AssetDocumentLink)x).ToList() ?? new List<AssetDocumentLinkInfo>(),

                RentalInfo = right.Rental,
                IsLent = right.Rental?.IsLent ?? false,
            };

            // SingleFieldValues stays a lazy Select over this object's list, while AssetLinks and
            // DocumentLinks are copied into new lists.
            return result;
        }
        /// <summary>
        /// Each DocumentLinks entry is cast to AssetDocumentLink before it is converted to
        /// TDocumentLink_V2, so an entry of any other AssetDocumentLinkInfo type throws
        /// InvalidCastException. The state captions are not sent back, and Contact is always
        /// created.
        /// </summary>
        public static implicit operator TAsset_V4(Asset right) => new TAsset_V4()
        {
            Id = right.Id,
            Name = right.Name,
            InventoryNumber = right.InventoryNumber,
            AssetType = right.AssetType?.FullPath,
            AssetTypeId = right.AssetTypeId,
            AssetStateId = right.State?.Id,
            Description = right.Description,
            Model = right.Model,
            SerialNumber = right.SerialNumber,

            AssetCollectionId = right.AssetCollectionId,
            AssetCollection = right.AssetCollection,
            AutoGenerateInventoryNumber = right.AutoGenerateInventoryNumber,
            Contact = new TContactInfo_V1()
            {
                ID = right.ContactId,
                FullName = right.Contact
            },
            LocationId = right.LocationId,
            Location = right.Location,
            DepartmentId = right.DepartmentId,
            Department = right.Department,
            CostCenterId = right.CostCenterId,
            CostCenter = right.CostCenter,
            ManufacturerId = right.ManufacturerId,
            Manufacturer = right.Manufacturer,
            VendorId = right.VendorId,
            Vendor = right.Vendor,
            ServicePartnerId = right.ServicePartnerId,
            ServicePartner = right.ServicePartner,
            ContractId = right.ContractId,
            Contract = right.Contract,

            Finance = right.Finance,

            SingleFieldValues = right?.SingleFieldValues?.Select(x => (TCustomFieldValue_V1)x).ToList() ?? new List<TCustomFieldValue_V1>(),
            AssetLinks = right?.AssetLinks?.Select(x => (TAssetLink_V1)x).ToList(),
            DocumentLinks = right?.DocumentLinks?.Select(x => (TDocumentLink_V2)(AssetDocumentLink)x).ToList(),

            Rental = right.RentalInfo,
        };

        /* Attribute */
        /// <summary>
        /// Id des Assets
        /// </summary>
        public AcmpGuid Id { get; set; }

        /// <summary>
        /// Name des Assets
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Inventarnummer des Assets
        /// </summary>
        public string InventoryNumber { get; set; }

        /// <summary>
        /// Typ des Assets
        /// </summary>
        public AcmpGuid AssetTypeId { get; set; }

        /// <summary>
        /// AssetSammlung des Assets
        /// </summary>
        public AcmpGuid AssetCollectionId { get; set; }

        /// <summary>
        /// AssetSammlung des Assets
        /// </summary>
        public string AssetCollection { get; set; }

        /// <summary>
        /// Output only: the full path of the asset type, which is not read when converting to
        /// Asset.
        /// </summary>
        public string AssetType { get; set; }

        /// <summary>
        /// Beschreibung des Assets
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Modell des Assets
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Seriennummer des Assets
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Inventarnummer automatisch generieren
        /// </summary>
        public bool? AutoGenerateInventoryNumber { get; set; } = true;

        /// <summary>
        /// Zuständige Person des Assets
        /// </summary>
        public TContactInfo_V1 Contact { get; set; }

        /// <summary>
        /// Standort des Assets
        /// </summary>
        public AcmpGuid LocationId { get; set; }

        /// <summary>
        /// Standort des Assets
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Abteilung des Assets
        /// </summary>
        public AcmpGuid DepartmentId { get; set; }

        /// <summary>
        /// Abteilung des Assets
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// Kostenstelle des Assets
        /// </summary>
        public AcmpGuid CostCenterId { get; set; }

        /// <summary>
        /// Kostenstelle des Assets
        /// </summary>
        public string CostCenter { get; set; }

        /// <summary>
        /// Hersteller des Assets
        /// </summary>
        public AcmpGuid ManufacturerId { get; set; }

        /// <summary>
        /// Hersteller des Assets
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Lieferant des Assets
        /// </summary>
        public AcmpGuid VendorId { get; set; }

        /// <summary>
        /// Lieferant des Assets
        /// </summary>
        public string Vendor { get; set; }

        /// <summary>
        /// Wartungspartner des Assets
        /// </summary>
        public AcmpGuid ServicePartnerId { get; set; }

        /// <summary>
        /// Wartungspartner des Assets
        /// </summary>
        public string ServicePartner { get; set; }

        /// <summary>
        /// Vertrag des Assets
        /// </summary>
        public AcmpGuid ContractId { get; set; }

        /// <summary>
        /// Vertrag des Assets
        /// </summary>
        public string Contract { get; set; }

        /// <summary>
        /// Status des Assets in Englisch
        /// </summary>
        public string AssetStateEN { get; set; }

        /// <summary>
        /// Status des Assets in Deutsch
        /// </summary>
        public string AssetStateDE { get; set; }

        /// <summary>
        /// Status des Assets
        /// </summary>
        public AcmpGuid AssetStateId { get; set; }

        /// <summary>
        /// Finanzen des Assets
        /// </summary>
        public TFinance_V1 Finance { get; set; }

        /// <summary>
        /// Benutzerdefinierte Werte des Assets
        /// </summary>
        public List<TCustomFieldValue_V1> SingleFieldValues { get; set; }

        /// <summary>
        /// Verknüpfungen zu anderen Assets
        /// </summary>
        public List<TAssetLink_V1> AssetLinks { get; set; }

        /// <summary>
        /// Verknüpfungen zu Dokumenten
        /// </summary>
        public List<TDocumentLink_V2> DocumentLinks { get; set; }

        /// <summary>
        /// Mietdaten des Assets
        /// </summary>
        public TRentalInfo_V1 Rental { get; set; }
    }
}
