/*
 * Defines the public shape of a per-field setting on an asset type, with implicit conversions both
 * ways to the internal AssetFieldSetting. TAssetType_V1 uses these operators to convert its field
 * lists. The property names differ only in casing, for example ID against Id. The field type goes
 * through the ToQueryFieldType and ToTQueryFieldType_V1 extension conversions.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public class TAssetFieldSetting_V1
    {
        public AcmpGuid ID { get; set; }
        public AcmpGuid FieldID { get; set; }
        public AcmpGuid ParentID { get; set; }
        public bool? IsMandatory { get; set; }
        public string DefaultValue { get; set; }
        public int? Priority { get; set; }
        public string DisplayValue { get; set; }
        public TQueryFieldType_V1? FieldType { get; set; }

        /// <summary>
        /// On the way in, a missing IsMandatory becomes false and a missing Priority becomes 0. So
        /// a setting sent without them is non-mandatory with priority 0.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetFieldSetting(TAssetFieldSetting_V1 right)
        {

            return new Garmedor.Acmp.Data.AssetFieldSetting
            {
                DefaultValue = right.DefaultValue,
                DisplayValue = right.DisplayValue,
                FieldId = right.FieldID,
                FieldType = right.FieldType.ToQueryFieldType(),
                Id = right.ID,
                IsMandatory = right.IsMandatory ?? false,
                ParentId = right.ParentID,
                Priority = right.Priority ?? 0
            };
        }

        /// <summary>
        /// Assigns the internal values back with no defaults. The field type goes through
        /// ToTQueryFieldType_V1.
        /// </summary>
        public static implicit operator TAssetFieldSetting_V1(Garmedor.Acmp.Data.AssetFieldSetting right)
        {

            return new TAssetFieldSetting_V1
            {
                DefaultValue = right.DefaultValue,
                DisplayValue = right.DisplayValue,
                FieldID = right.FieldId,
                FieldType = right.FieldType.ToTQueryFieldType_V1(),
                ID = right.Id,
                IsMandatory = right.IsMandatory,
                ParentID = right.ParentId,
                Priority = right.Priority
            };
        }
    }
}
