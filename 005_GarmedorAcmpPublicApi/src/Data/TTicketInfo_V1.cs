using System;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Ticket summary; it derives from TPublicAPIBaseData so it is serialized through that base
    /// type.
    /// </summary>
    public class TTicketInfo_V1 : TPublicAPIBaseData
    {
        /// <summary>
        /// Ticket ID (Guid).
        /// </summary>
        public AcmpGuid Id { get; set; }

        /// <summary>
        /// Ticket ID (Integer).
        /// </summary>
        public int IntTicketId { get; set; }

        /// <summary>
        /// Ticket title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Obtain for GetTicketStates.
        /// </summary>
        public TTicketState_V1 State { get; set; }

        /// <summary>
        /// Read state of the ticket (UNREAD, READ_NOT_MODIFIED, READ_MODIFIED)
        /// </summary>
        public Nullable<TTicketReadState_V1> ReadState { get; set; }
        /// <summary>
        /// Lets XmlSerializer leave out ReadState when it has no value, instead of writing an empty
        /// element.
        /// </summary>
        public bool ShouldSerializeReadState() => ReadState.HasValue;

        /// <summary>
        /// The number of performed escalations.
        /// </summary>
        public Nullable<int> EscalationLevel { get; set; }
        /// <summary>
        /// Lets XmlSerializer leave out EscalationLevel when it is null.
        /// </summary>
        public bool ShouldSerializeEscalationLevel() => EscalationLevel.HasValue;

        /// <summary>
        /// Reminder date (local timezone).
        /// </summary>
        public DateTime Reminder { get; set; }

        /// <summary>
        /// Obtain from GetUsers, GetUsersByExternalContactID, or GetUsersByResponsiblePhoneNr.
        /// </summary>
        public TContactInfo_V1 Assignee { get; set; }

        /// <summary>
        /// Obtain from GetUsers, GetUsersByExternalContactID, or GetUsersByResponsiblePhoneNr.
        /// </summary>
        public TContactInfo_V1 Contact { get; set; }

        /// <summary>
        /// Date of last modification (local time).
        /// </summary>
        public DateTime LastModified { get; set; }
    }
}
