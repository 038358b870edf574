/*
 * Localized ticket resolution with a quantifier and with deleted and default flags.
 */
using System;
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public class TicketResolution : AcmpData, ILocalizedObject
    {
        /// <summary>
        /// Shared placeholder whose Id is the default Guid; Ticket uses it as its initial
        /// Resolution.
        /// </summary>
        public static readonly TicketResolution NoResolution = new TicketResolution { Id = default(Guid) };

        public string Caption_en { get; set; }
        public string Caption_de { get; set; }
        public int Quantifier { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsDefaultResolution { get; set; }
    }
}
