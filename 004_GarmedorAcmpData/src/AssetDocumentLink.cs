/*
 * Adds no members; it is an AssetDocumentLinkInfo under its own type name.
 */
namespace Garmedor.Acmp.Data
{
    public class AssetDocumentLink : AssetDocumentLinkInfo
    {
    }
}
