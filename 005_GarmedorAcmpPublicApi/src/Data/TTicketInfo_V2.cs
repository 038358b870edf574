/*
 * Turns a ticket list entry in the public API shape into the domain TicketInfo; no conversion runs
 * the other way. Nullable numbers and dates fall back to defaults, and Title becomes Name. The
 * escalation is rebuilt from a bare integer level.
 */
using System;

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketInfo_V2
    {
        public static implicit operator TicketInfo(TTicketInfo_V2 right)
        {
            // Returns null when Id reports IsNull, so an entry without an identifier is not
            // converted.
            if (!right.Id.IsNull)
            {
                var result = new TicketInfo()
                {
                    Assignee = right.Assignee == null ? null : (AssigneeInfo)right.Assignee,
                    Contact = right.Contact?.ID == null ? null : (ContactInfo)right.Contact,
                    Escalation = new TicketEscalation()
                    {
                        Level = EscalationLevelConversion.ToTicketEscalationStatus(right.EscalationLevel),
                    },
                    Id = right.Id,
                    IntTicketId = right.IntTicketId.GetValueOrDefault(),
                    LastModified = right.LastModified.GetValueOrDefault(),
                    ReadState = TicketReadStateConversion.ToTicketReadState(right.ReadState),
                    Reminder = right.Reminder.GetValueOrDefault(),
                    Name = right.Title,
                };
                
                return result;
            }
            return null;
        }

        public AcmpGuid Id { get; set; }
        public int? IntTicketId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// StateId is not carried into the TicketInfo built above.
        /// </summary>
        public AcmpGuid StateId { get; set; }
        public TTicketReadState_V1? ReadState { get; set; }
        public int? EscalationLevel { get; set; }
        public DateTime? Reminder { get; set; }
        public TAssigneeInfo_V1 Assignee { get; set; }
        public TContactInfo_V1 Contact { get; set; }
        public DateTime? LastModified { get; set; }
    }
}
