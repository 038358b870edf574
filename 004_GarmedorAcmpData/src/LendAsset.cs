/*
 * Lending record that ties an asset to the contact it is lent to, with the lend date and an
 * optional estimated return date.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class LendAsset : AcmpData
    {
        public Guid AssetId { get; set; }
        public Guid LentToContactId { get; set; }
        public DateTime LentDate { get; set; }
        public DateTime? EstimatedReturnDate { get; set; }
    }
}
