/*
 * One cost line on a ticket, with price, quantity, category and creator.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class TicketCost : AcmpData
    {
        public double UnitPrice { get; set; }
        public int Amount { get; set; }
        /// <summary>
        /// Computed on each read, never stored: UnitPrice 2.5 times Amount 4 gives 10.
        /// </summary>
        public double Sum => UnitPrice * Amount;
        public string Category { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Defaults to a fresh random Guid per instance, not an empty one, until the real ticket id
        /// is assigned.
        /// </summary>
        public Guid TicketId { get; set; } = Guid.NewGuid();
        public DateTime CreationDate { get; set; }
        public ContactInfo CreatedBy { get; set; }
    }
}
