/*
 * Asset type summary with description, path, full path and an asset count that may be null;
 * ToString returns FullPath, so it returns null while FullPath is unset.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;

    public class AssetTypeInfo : AcmpData, IDataWithAssets, IDataWithFullPath
    {
        public string Description { get; set; }
        public string Path { get; set; }
        public string FullPath { get; set; }
        public int? AssetCount { get; set; }

        public override string ToString() => FullPath;
    }
}
