/*
 * Asset search filter with free text and eleven optional ids. It derives from SearchCriteria
 * rather than TextSearchCriteria, so its text lives in its own FilterText property and not in
 * Text.
 */
using System;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public class AssetSearchCriteria : SearchCriteria
    {
        public string FilterText { get; set; }
        public Guid? LocationId { get; set; }
        public Guid? DepartmentId { get; set; }
        public Guid? ManufacturerId { get; set; }
        public Guid? VendorId { get; set; }
        public Guid? ServicePartnerId { get; set; }
        public Guid? CostCenterId { get; set; }
        public Guid? ContactId { get; set; }
        public Guid? ContractId { get; set; }
        public Guid? AssetTypeId { get; set; }
        public Guid? AssetCollectionId { get; set; }
        public Guid? TicketId { get; set; }
    }
}
