/*
 * Enumerates asset link kinds, numbered 0 to 2 in declared order.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public enum TAssetLinkKind_V1
    {
        InstalledIn,
        HasInstalled,
        BelongsTo
    }
}
