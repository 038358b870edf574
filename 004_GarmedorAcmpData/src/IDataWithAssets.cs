/*
 * Contract for data carrying an asset count that stays null when not set.
 */
namespace Garmedor.Acmp.Data
{
    public interface IDataWithAssets
    {
        int? AssetCount { get; set; }
    }
}
