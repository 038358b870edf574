/*
 * Summary asset data with inventory number, rental and lending state, and the asset type held both
 * as an id and as an optional info object.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class AssetInfo : AcmpData
    {
        private AssetTypeInfo assetTypeInfo;

        public string InventoryNumber { get; set; }
        public bool AutoGenerateInventoryNumber { get; set; }

        public Guid AssetTypeId { get; set; }

        public RentalInfo RentalInfo { get; set; }

        public bool? IsLent { get; set; }

        /// <summary>
        /// Assigning a non-null type copies its Id into AssetTypeId; assigning null clears the
        /// object but keeps the previous AssetTypeId.
        /// </summary>
        public AssetTypeInfo AssetTypeInfo
        {
            get => assetTypeInfo;
            set
            {
                if (value != null)
                {
                    AssetTypeId = value.Id;
                }
                assetTypeInfo = value;
            }
        }
    }
}
