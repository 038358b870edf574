/*
 * Defines the public asset state, with an id plus English and German captions. It converts both
 * ways to the internal AssetState by copying those three fields.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TAssetState_V1
    {
        public AcmpGuid Id{ get; set; }
        public string Caption_en { get; set; }
        public string Caption_de { get; set; }

        /// <summary>
        /// Applies no defaults, so a null caption stays null. A null right throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator AssetState(TAssetState_V1 right)
        {

            return new AssetState
            {
                Id = right.Id,
                Caption_de = right.Caption_de,
                Caption_en = right.Caption_en
            };
        }
        public static implicit operator TAssetState_V1(AssetState right)
        {

            return new TAssetState_V1
            {
                Id = right.Id,
                Caption_de = right.Caption_de,
                Caption_en = right.Caption_en
            };
        }
    }
}
