/*
 * Summary ticket data that Ticket extends with full details.
 */
using System;
using System.Diagnostics;
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    /// <summary>
    /// The debugger shows a ticket by its Id alone.
    /// </summary>
    [DebuggerDisplay("{Id.ToString()}")]
    public class TicketInfo : AcmpData
    {
        public int IntTicketId { get; set; }
        /// <summary>
        /// Example: IntTicketId 42 and Name "Printer" give "42 - Printer"; a null Name gives "42 -
        /// ".
        /// </summary>
        public string TitleWithIntId => IntTicketId + " - " + Name;
        public TicketStatus State { get; set; }
        public TicketEscalation Escalation { get; set; }
        /// <summary>
        /// Falls back to None when no escalation is attached, so callers need no null check.
        /// </summary>
        public TicketEscalationStatus EscalationLevel => Escalation?.Level ?? TicketEscalationStatus.None;
        public TicketReadState ReadState { get; set; }
        public bool IsScheduledForReshow { get; set; }
        public AssigneeInfo Assignee { get; set; }
        public ContactInfo Contact { get; set; }
        public DateTime LastModified { get; set; }
        public DateTime Reminder { get; set; }
    }
}
