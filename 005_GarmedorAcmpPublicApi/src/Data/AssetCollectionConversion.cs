/*
 * Defines the public V1 and V2 asset collection shapes, each with a one-way implicit conversion
 * into an internal collection type. Ids are assigned from AcmpGuid properties, so they go through
 * AcmpGuid's own conversion operators where the target type needs one. Nested contact, location,
 * department and cost center objects are flattened into a name string plus an id. Linked assets
 * are converted element by element through the asset info operators. V1 and V2 differ only in the
 * element type of LinkedAssets.
 */
using System.Linq;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TAssetCollectionInfo_V1
    {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public AcmpGuid ParentId { get; set; }
        public string FullPath { get; set; }
        public int AssetCount { get; set; }

        /// <summary>
        /// Copies the five fields one to one with no defaults applied. right is used without a null
        /// check, so converting a null instance throws NullReferenceException.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetCollectionInfo(TAssetCollectionInfo_V1 right)
        {
            return new Garmedor.Acmp.Data.AssetCollectionInfo
            {
                Id = right.Id,
                Name = right.Name,
                ParentId = right.ParentId,
                FullPath = right.FullPath,
                AssetCount = right.AssetCount
            };
        }
    }

    public class TAssetCollection_V1
    {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public AcmpGuid ParentId { get; set; }
        public string FullPath { get; set; }
        public string InventoryNumber { get; set; }
        public string Description { get; set; }
        public TContactInfo_V1 Contact { get; set; }
        public TLocationInfo_V1 Location { get; set; }
        public TDepartmentInfo_V1 Department { get; set; }
        public TCostCenterInfo_V1 CostCenter { get; set; }
        public int AssetCount { get; set; }
        /// <summary>
        /// May be null; the conversion substitutes an empty list before selecting.
        /// </summary>
        public System.Collections.Generic.List<TAssetInfo_V1> LinkedAssets { get; set; }

        /// <summary>
        /// A missing nested object gives an empty name string and a null id through the
        /// null-conditional access. For example, with Contact null the result has Contact "" and
        /// ContactId null. A null LinkedAssets list becomes an empty list. AssetCount is set to 0
        /// and is not taken from right.AssetCount.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetCollection(TAssetCollection_V1 right)
        {
            return new Garmedor.Acmp.Data.AssetCollection
            {
                Id = right.Id,
                Name = right.Name,
                ParentId = right.ParentId,
                FullPath = right.FullPath,
                InventoryNumber = right.InventoryNumber,
                Description = right.Description,
                CostCenter = right.CostCenter?.Name ?? string.Empty,
                CostCenterId = right.CostCenter?.Id,
                Location = right.Location?.Name ?? string.Empty,
                LocationId = right.Location?.Id,
                Contact = right.Contact?.FullName ?? string.Empty,
                ContactId = right.Contact?.ID,
                Department = right.Department?.Name ?? string.Empty,
                DepartmentId = right.Department?.Id,
                LinkedAssets = (right.LinkedAssets ?? new System.Collections.Generic.List<TAssetInfo_V1>()).Select(x => (Garmedor.Acmp.Data.AssetInfo)x).ToList(),
                AssetCount = 0
            };
        }
    }

    public class TAssetCollection_V2
    {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public AcmpGuid ParentId { get; set; }
        public string FullPath { get; set; }
        public string InventoryNumber { get; set; }
        public string Description { get; set; }
        public TContactInfo_V1 Contact { get; set; }
        public TLocationInfo_V1 Location { get; set; }
        public TDepartmentInfo_V1 Department { get; set; }
        public TCostCenterInfo_V1 CostCenter { get; set; }
        public int AssetCount { get; set; }
        /// <summary>
        /// Unlike V1, the elements are TAssetInfo_V2, whose conversion carries rental info.
        /// </summary>
        public System.Collections.Generic.List<TAssetInfo_V2> LinkedAssets { get; set; }

        /// <summary>
        /// Uses the same flattening and defaults as the V1 operator, including the empty-string
        /// names, the null ids and AssetCount 0. Each TAssetInfo_V2 element goes through its own
        /// conversion, which also derives IsLent from the rental info.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetCollection(TAssetCollection_V2 right)
        {
            return new Garmedor.Acmp.Data.AssetCollection
            {
                Id = right.Id,
                Name = right.Name,
                ParentId = right.ParentId,
                FullPath = right.FullPath,
                InventoryNumber = right.InventoryNumber,
                Description = right.Description,
                CostCenter = right.CostCenter?.Name ?? string.Empty,
                CostCenterId = right.CostCenter?.Id,
                Location = right.Location?.Name ?? string.Empty,
                LocationId = right.Location?.Id,
                Contact = right.Contact?.FullName ?? string.Empty,
                ContactId = right.Contact?.ID,
                Department = right.Department?.Name ?? string.Empty,
                DepartmentId = right.Department?.Id,
                LinkedAssets = (right.LinkedAssets ?? new System.Collections.Generic.List<TAssetInfo_V2>()).Select(x => (Garmedor.Acmp.Data.AssetInfo)x).ToList(),
                AssetCount = 0
            };
        }
    }
}
