using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    static class AssetLinkKindConversion
    {
        /// <summary>
        /// Public names differ from internal ones, e.g. HasAccessory becomes HasInstalled; other
        /// kinds become null.
        /// </summary>
        public static TAssetLinkKind_V1? ToTAssetLinkKind_V1(this AssetLinkKind value)
        {
            switch (value)
            {
                case AssetLinkKind.HasAccessory:
                    return TAssetLinkKind_V1.HasInstalled;
                case AssetLinkKind.AccessoryLinkedTo:
                    return TAssetLinkKind_V1.InstalledIn;
                case AssetLinkKind.PartOf:
                    return TAssetLinkKind_V1.BelongsTo;
                default:
                    return null;
            }
        }

        /// <summary>
        /// null and unknown values fall back to AccessoryLinkedTo.
        /// </summary>
        public static AssetLinkKind ToAssetLinkKind(this TAssetLinkKind_V1? value)
        {
            if(value != null)
            {
                switch (value)
                {
                    case TAssetLinkKind_V1.HasInstalled:
                        return AssetLinkKind.HasAccessory;
                    case TAssetLinkKind_V1.InstalledIn:
                        return AssetLinkKind.AccessoryLinkedTo;
                    case TAssetLinkKind_V1.BelongsTo:
                        return AssetLinkKind.PartOf;
                }
            }
            return AssetLinkKind.AccessoryLinkedTo;
        }
    }
}
