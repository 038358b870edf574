/*
 * Full ticket record extending TicketInfo with description, creator, classification, resubmission
 * and custom field data. Resolution starts as the shared TicketResolution.NoResolution instance
 * rather than null, so a new ticket's Resolution can be read without a null check.
 */
using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.Data
{
    public class Ticket : TicketInfo
    {
        public string HtmlDescription { get; set; }
        public ContactInfo Creator { get; set; }
        public TicketCreatorType CreatorType { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Every new Ticket references the same NoResolution object, so assign a new resolution
        /// instead of setting properties on this one.
        /// </summary>
        public TicketResolution Resolution { get; set; } = TicketResolution.NoResolution;
        public string Keywords { get; set; }
        public IEnumerable<CustomFieldValue> CustomFieldValues { get; set; }
        public bool ScheduledForResubmission { get; set; }
        public TicketResubmission Resubmission { get; set; }
        public TicketCategory Category { get; set; }
        public BusinessImpact Impact { get; set; }
        public TicketPriority Priority { get; set; }

        // inofficial API for the Desktop Agent
        public string PlainDescription { get; set; } // read/write (alternative for HtmlDescription that reads/writes plaintext from/to database)
        public List<TicketAttachmentInfo> NewAttachments { get; set; } // null on reads

        public int TotalWorkingTimeMinutes { get; set; } // read only
        public double TotalTicketCosts { get; set; } // read only

        public Guid? TemplateId { get; set; }
    }
}
