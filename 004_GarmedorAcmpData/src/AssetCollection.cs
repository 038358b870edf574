/*
 * Detailed asset collection that adds a description, an inventory number and id/name pairs for
 * contact, cost center, department and location to the inherited path and asset count.
 * LinkedAssets has no initializer, so it is null until assigned.
 */
namespace Garmedor.Acmp.Data
{
    using System;
    using System.Collections.Generic;

    public class AssetCollection : AssetCollectionInfo
    {
        public string Description { get; set; }
        public string InventoryNumber { get; set; }
        public string Contact { get; set; }
        public Guid? ContactId { get; set; }
        public string CostCenter { get; set; }
        public Guid? CostCenterId { get; set; }
        public string Department { get; set; }
        public Guid? DepartmentId { get; set; }
        public string Location { get; set; }
        public Guid? LocationId { get; set; }
        public List<AssetInfo> LinkedAssets { get; set; }
    }
}
