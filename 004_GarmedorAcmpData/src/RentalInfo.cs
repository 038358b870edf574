/*
 * Lending state of an item: a lent flag, optional contact and rental ids, and three non-nullable
 * dates that read as DateTime.MinValue until set.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class RentalInfo : AcmpData
    {
        public bool IsLent { get; set; }
        public Guid? LentToContactId { get; set; }
        public DateTime LentDate { get; set; }
        public DateTime EstimatedReturnDate { get; set; }
        public DateTime LentReturnDate { get; set; }
        public Guid? RentalId { get; set; }
    }
}
