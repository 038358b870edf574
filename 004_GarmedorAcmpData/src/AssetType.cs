/*
 * Asset type that adds two arrays of field settings, one basic and one custom.
 */
namespace Garmedor.Acmp.Data
{
    public class AssetType : AssetTypeInfo
    {
        public AssetFieldSetting[] BasicFields { get; set; }
        public AssetFieldSetting[] CustomFields { get; set; }
    }
}
