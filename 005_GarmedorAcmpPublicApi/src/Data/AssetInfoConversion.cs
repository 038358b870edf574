/*
 * Defines two public asset summary shapes, each with implicit conversions both ways to the
 * internal AssetInfo. V1 carries the lent flag directly. V2 nests the flag inside rental info and
 * derives the internal IsLent from it. The collection conversions use these operators for their
 * linked asset lists.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public class TAssetInfo_V1
    {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public string InventoryNumber { get; set; }
        /// <summary>
        /// Nullable, and passed through the conversions as is, with no default.
        /// </summary>
        public bool? IsLent { get; set; }
        public AcmpGuid AssetTypeId { get; set; }


        /// <summary>
        /// Unlike the V2 operator, no default is applied, so IsLent is handed over exactly as sent.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetInfo(TAssetInfo_V1 right)
        {
            return new Garmedor.Acmp.Data.AssetInfo
            {
                Id = right.Id,
                Name = right.Name,
                InventoryNumber = right.InventoryNumber,
                AssetTypeId = right.AssetTypeId,
                IsLent = right.IsLent,                               
            };
        }

        public static implicit operator TAssetInfo_V1(Garmedor.Acmp.Data.AssetInfo right)
        {
            return new TAssetInfo_V1
            {
                Id = right.Id,
                Name = right.Name,
                InventoryNumber = right.InventoryNumber,
                AssetTypeId = right.AssetTypeId,
                IsLent = right.IsLent
            };
        }
    }

    public class TAssetInfo_V2
    {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public string InventoryNumber { get; set; }
        /// <summary>
        /// Source of both RentalInfo and the internal IsLent flag when converting to AssetInfo.
        /// </summary>
        public TRentalInfo_V1 Rental { get; set; }
        public AcmpGuid AssetTypeId { get; set; }


        /// <summary>
        /// IsLent is read from the nested rental info and falls back to false when Rental is null.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetInfo(TAssetInfo_V2 right)
        {
            return new Garmedor.Acmp.Data.AssetInfo
            {
                Id = right.Id,
                Name = right.Name,
                InventoryNumber = right.InventoryNumber,
                AssetTypeId = right.AssetTypeId,
                RentalInfo = right.Rental,
                IsLent = right.Rental?.IsLent ?? false,
            };
        }

        /// <summary>
        /// Only RentalInfo is carried back. The internal IsLent is not read, because V2 has no
        /// separate lent field.
        /// </summary>
        public static implicit operator TAssetInfo_V2(Garmedor.Acmp.Data.AssetInfo right)
        {
            return new TAssetInfo_V2
            {
                Id = right.Id,
                Name = right.Name,
                InventoryNumber = right.InventoryNumber,
                AssetTypeId = right.AssetTypeId,
                Rental = right.RentalInfo,
            };
        }
    }
}
