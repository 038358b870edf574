/*
 * Defines public link shapes between assets in two versions, each with implicit conversions both
 * ways to the internal AssetLink. The link kind goes through AssetLinkKindConversion. A null kind
 * therefore arrives as InstalledIn, and an internal kind that conversion does not list leaves as
 * null. V2 also carries an inventory number and an asset type, and takes Id, Name and ParentId
 * from its AcmpData base.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public class TAssetLink_V1
    {
        public AcmpGuid AssetId { get; set; }
        /// <summary>
        /// Nullable so a link can be sent without a kind; it is converted to InstalledIn on the way
        /// in.
        /// </summary>
        public TAssetLinkKind_V1? AssetLinkKind { get; set; }      

        /// <summary>
        /// V1 supplies only the target asset and the kind. The other AssetLink members are not set
        /// by this initializer.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetLink(TAssetLink_V1 right)
        {
            return new Garmedor.Acmp.Data.AssetLink
            {
                AssetId = right.AssetId,
                AssetLinkKind = right.AssetLinkKind.ToAssetLinkKind(),
            };
        }

        public static implicit operator TAssetLink_V1(Garmedor.Acmp.Data.AssetLink right)
        {
            return new TAssetLink_V1
            {
                AssetId = right.AssetId,
                AssetLinkKind = right.AssetLinkKind.ToTAssetLinkKind_V1(),
            };
        }
    }


    /// <summary>
    /// Inherits Id, Name and ParentId, which both of its operators copy.
    /// </summary>
    public class TAssetLink_V2 : Garmedor.Acmp.Data.AcmpData
    {
        public AcmpGuid AssetId { get; set; }
        public string InventoryNumber { get; set; }
        public AcmpGuid AssetTypeId { get; set; }

        public TAssetLinkKind_V1? AssetLinkKind { get; set; }

        /// <summary>
        /// Copies the full link, including the inherited Id, Name and ParentId. Only the kind is
        /// translated rather than assigned.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetLink(TAssetLink_V2 right)
        {
            return new Garmedor.Acmp.Data.AssetLink
            {
                AssetId = right.AssetId,
                AssetTypeId = right.AssetTypeId,
                Id = right.Id,
                InventoryNumber = right.InventoryNumber,
                Name = right.Name,
                ParentId = right.ParentId,
                AssetLinkKind = right.AssetLinkKind.ToAssetLinkKind(),
            };
        }

        /// <summary>
        /// AssetId, the link kind, Id, Name, ParentId, InventoryNumber and AssetTypeId
        /// are copied from the internal link.
        /// </summary>
        public static implicit operator TAssetLink_V2(Garmedor.Acmp.Data.AssetLink right)
        {
            return new TAssetLink_V2
            {
                AssetId = right.AssetId,
                AssetTypeId = right.AssetTypeId,
                Id = right.Id,
                InventoryNumber = right.InventoryNumber,
                Name = right.Name,
                ParentId = right.ParentId,
                AssetLinkKind = right.AssetLinkKind.ToTAssetLinkKind_V1(),
            };
        }
    }
}
