/*
 * Location summary with path, full path, location kind and an asset count that may be null.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;

    public class LocationInfo : AcmpData, IDataWithAssets, IDataWithFullPath
    {
        public string Path { get; set; }
        public string FullPath { get; set; }
        public LocationKind LocationKind { get; set; }
        public int? AssetCount { get; set; }
    }
}
