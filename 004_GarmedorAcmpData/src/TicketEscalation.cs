/*
 * Named escalation with an id and its current TicketEscalationStatus level.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class TicketEscalation
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public TicketEscalationStatus Level { get; set; }
    }
}
