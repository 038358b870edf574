/*
 * Names the kinds of link: installed in, having installed, or belonging to.
 */
namespace Garmedor.Acmp.Data
{
    public enum AssetLinkKind
    {
        InstalledIn,
        HasInstalled,
        BelongsTo
    }
}
