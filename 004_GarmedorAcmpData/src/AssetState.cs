/*
 * Asset state value with its own Id and an English and a German caption.
 */
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public class AssetState : UniqueIdentifiableData, ILocalizedObject
    {
        public string Caption_en { get; set; }
        public string Caption_de { get; set; }
    }
}
