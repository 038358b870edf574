/*
 * Lightweight asset collection entry with a full path and an asset count that may be null.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;

    public class AssetCollectionInfo : AcmpData, IDataWithAssets, IDataWithFullPath
    {
        public string FullPath { get; set; }
        public int? AssetCount { get; set; }
    }
}
