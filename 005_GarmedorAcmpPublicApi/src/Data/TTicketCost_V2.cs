/*
 * Converts ticket cost entries between the public API shape and the domain TicketCost. The same
 * eight fields are copied in each direction with no value adjustment. The conversion from
 * TicketCost maps a null source to null.
 */
using System;

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketCost_V2
    {
        /// <summary>
        /// Copies the fields one to one. Amount and UnitPrice are kept separate, and no total is
        /// computed.
        /// </summary>
        public static implicit operator TicketCost(TTicketCost_V2 right)
        {
            var result = new TicketCost()
            {
                Id = right.Id,
                Amount = right.Amount,
                Category = right.Category,
                CreatedBy = right.CreatedBy,
                CreationDate = right.CreationDate,
                Description = right.Description,
                TicketId = right.TicketId,
                UnitPrice = right.UnitPrice,
            };
            return result;
        }
        /// <summary>
        /// A null domain cost yields null. Otherwise the same eight fields are copied back
        /// unchanged.
        /// </summary>
        public static implicit operator TTicketCost_V2(TicketCost right)
        {
            if (right == null) return null;
            var result = new TTicketCost_V2()
            {
                Id = right.Id,
                Amount = right.Amount,
                Category = right.Category,
                CreatedBy = right.CreatedBy,
                CreationDate = right.CreationDate,
                Description = right.Description,
                TicketId = right.TicketId,
                UnitPrice = right.UnitPrice,
            };
            return result;
        }

        public AcmpGuid Id { get; set; }
        public AcmpGuid TicketId { get; set; }
        public double UnitPrice { get; set; }
        public int Amount { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public TContactInfo_V1 CreatedBy { get; set; } //contact info
    }
}
