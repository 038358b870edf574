/*
 * Setting for one field in an asset type's field arrays: which field, its parent, whether it is
 * mandatory, default and display values, a priority and the query field type.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class AssetFieldSetting : UniqueIdentifiableData
    {
        public Guid? FieldId { get; set; }
        public Guid? ParentId { get; set; }
        public bool IsMandatory { get; set; }
        public string DefaultValue { get; set; }
        public int Priority { get; set; }
        public string DisplayValue { get; set; }
        public QueryFieldType FieldType { get; set; }
    }
}
