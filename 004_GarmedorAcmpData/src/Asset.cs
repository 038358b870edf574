/*
 * Full asset record that extends AssetInfo with descriptive text, id/name pairs for related master
 * data, finance details, custom field values, and links to documents and other assets. The
 * AssetType setter keeps the inherited AssetTypeId in step with the assigned type.
 * HasSharedAttributes reads only the AssetLinks list. Finance, DocumentLinks and AssetLinks start
 * as new empty objects, while SingleFieldValues starts as null.
 */
namespace Garmedor.Acmp.Data
{
    using System;
    using System.Collections.Generic;

    public class Asset : AssetInfo
    {
        /// <summary>
        /// Parsed from a fixed string on each read, so every call returns an equal Guid.
        /// </summary>
        public static Guid AcmpItemKind => Guid.Parse("{E1849DDD-B593-4AD4-909C-A1F676AFA1E0}");
        public string Description { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public Guid? AssetCollectionId { get; set; }
        public string AssetCollection { get; set; }
        public AssetState State { get; set; }
        public Guid? ContactId { get; set; }
        public string Contact { get; set; }
        public Guid? LocationId { get; set; }
        public string Location { get; set; }
        public Guid? DepartmentId { get; set; }
        public string Department { get; set; }
        public Guid? CostCenterId { get; set; }
        public string CostCenter { get; set; }
        public Guid? ManufacturerId { get; set; }
        public string Manufacturer { get; set; }
        public Guid? VendorId { get; set; }
        public string Vendor { get; set; }
        public Guid? ServicePartnerId { get; set; }
        public string ServicePartner { get; set; }
        public Guid? ContractId { get; set; }
        public string Contract { get; set; }

        private AssetType assetType;
        public AssetType AssetType
        {
            get => assetType;
            // A null type sets AssetTypeId to Guid.Empty, unlike the inherited AssetTypeInfo
            // setter, which keeps the id on null; the inherited AssetTypeInfo field is not touched
            // here.
            set
            {
                AssetTypeId = value?.Id ?? Guid.Empty;
                assetType = value;
            }
        }

        public Finance Finance { get; set; } = new Finance();
        public IEnumerable<CustomFieldValue> SingleFieldValues { get; set; }
        public List<AssetDocumentLinkInfo> DocumentLinks { get; set; } = new List<AssetDocumentLinkInfo>();
        public List<AssetLink> AssetLinks { get; set; } = new List<AssetLink>();

        /// <summary>
        /// True as soon as one link has a kind other than BelongsTo; a null or empty list, or one
        /// holding only BelongsTo links, gives false.
        /// </summary>
        public bool HasSharedAttributes
        {
            get
            {
                if (AssetLinks != null)
                {
                    foreach (var infoItem in AssetLinks)
                    {
                        if (infoItem.AssetLinkKind != AssetLinkKind.BelongsTo)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
    }
}
