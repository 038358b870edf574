/*
 * Entry in an asset's AssetLinks list; it adds an inventory number, an asset type id and the link
 * kind that Asset.HasSharedAttributes checks.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class AssetLink : AssetLinkInfo
    {
        public string InventoryNumber { get; set; }
        public Guid AssetTypeId { get; set; }
        public AssetLinkKind AssetLinkKind { get; set; }
    }
}
