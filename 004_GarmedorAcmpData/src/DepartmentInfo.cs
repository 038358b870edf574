/*
 * Department summary with abbreviation, path, full path and an asset count that may be null.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;

    public class DepartmentInfo : AcmpData, IDataWithAssets, IDataWithFullPath
    {
        public string Abbreviation { get; set; }
        public string Path { get; set; }
        public string FullPath { get; set; }
        public int? AssetCount { get; set; }
    }
}
