/*
 * Converts asset link kinds between the internal enum and the public V1 enum for the asset link
 * conversions. The two directions are not symmetric. An internal kind that is not listed becomes
 * null on the way out. Null coming back becomes InstalledIn, so such a kind turns into InstalledIn
 * after a round trip.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    static class AssetLinkKindConversion
    {
        /// <summary>
        /// Each kind maps to its public twin of the same name; other
        /// kinds become null.
        /// </summary>
        public static TAssetLinkKind_V1? ToTAssetLinkKind_V1(this AssetLinkKind value)
        {
            switch (value)
            {
                case AssetLinkKind.HasInstalled:
                    return TAssetLinkKind_V1.HasInstalled;
                case AssetLinkKind.InstalledIn:
                    return TAssetLinkKind_V1.InstalledIn;
                case AssetLinkKind.BelongsTo:
                    return TAssetLinkKind_V1.BelongsTo;
                default:
                    return null;
            }
        }

        /// <summary>
        /// null and unknown values fall back to InstalledIn.
        /// </summary>
        public static AssetLinkKind ToAssetLinkKind(this TAssetLinkKind_V1? value)
        {
            // The null check keeps the switch to real values. A null goes straight to the fallback
            // below.
            if(value != null)
            {
                switch (value)
                {
                    case TAssetLinkKind_V1.HasInstalled:
                        return AssetLinkKind.HasInstalled;
                    case TAssetLinkKind_V1.InstalledIn:
                        return AssetLinkKind.InstalledIn;
                    case TAssetLinkKind_V1.BelongsTo:
                        return AssetLinkKind.BelongsTo;
                }
            }
            return AssetLinkKind.InstalledIn;
        }
    }
}
