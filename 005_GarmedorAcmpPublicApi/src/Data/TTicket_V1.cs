using System;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A full ticket with requester, assignee, category, state and escalation data.
	/// </summary>
	public class TTicket_V1
	{
        ///<sumary>
        /// System-ID. 
        ///</sumary>
        public AcmpGuid ID { get; set; }

        ///<sumary>
        /// Technische eindeutige ID über IntID.
        ///</sumary>
        public int IntTicketId { get; set; }

        ///<sumary>
        /// Eigentümer, darf sich nachher nicht ändern.
        ///</sumary>
        public TContactInfo_V1 Requester { get; set; }

        /// <summary>
        /// Ticket title.
        /// </summary>
        public string Title { get; set; }
        ///<sumary>
        /// Kommentar im HTML-Format
        ///</sumary>
        public string HtmlDescription { get; set; }
        /// <summary>
        /// The contact the ticket is assigned to.
        /// </summary>
        public TContactInfo_V1 Assignee { get; set; }

        ///<sumary>
        ///Ersteller des Tickets.
        ///Im Outlook Plugin erhalte ich boot (std 12).
        ///Vermutlich derselbe der oben als Requester angegeben wird.
        ///Evt wird hier die ContactID des AD Users drin stehen, mit dem man an- bzw im Outlook angemeldet ist.
        ///</sumary>
        public TContactInfo_V1 Creator { get; set; }

        ///<sumary>
        /// Sollte immer AD (std 4) sein, ist das Outlook-Plugin.
        ///</sumary>
        public TTicketCreator_V1 CreatorType { get; set; }
        /// <summary>
        /// Creation and modification times, stored as plain DateTime values.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public DateTime LastModified { get; set; }
        
		/// <summary>
		/// Muss obtain werden, indem man alle vorhandenen Klassenguids holt, die intern als "HDClassGuid" bzw der Wert "AcmpTicketCategoryGuid" im Attributetableeintrag "TicketCategoryGuidName" bezeichnet werden.
		/// Im ACMP WebConfigurator unter AgentTools/HelpDesk/ClassXX
		/// </summary>
		public AcmpGuid CategoryId { get; set; }
        /// <summary>
        /// Impact reference by GUID, while priority is given by number.
        /// </summary>
        public AcmpGuid ImpactId { get; set; }
        ///<sumary>
        /// Nummer der Priorität (std 1).
        ///</sumary>
        public int PriorityId { get; set; }
        ///<sumary>
        /// Muss bezogen werden von GetTicketStates
        ///</sumary>
        public AcmpGuid StateId { get; set; }
        
		/// <summary>
        /// Muss bezogen werden von GetResolutions
        /// </summary>
        public string ResolutionId { get; set; }
        /// <summary>
        /// Free keywords of the ticket.
        /// </summary>
        public string Keywords { get; set; }
        /// <summary>
        /// Custom field values sent with the ticket; the array may be null.
        /// </summary>
        public TCustomFieldValue_V1[] CustomFieldValues { get; set; }
        /// <summary>
        /// Escalation data; resubmission data goes with the ScheduledForResubmission flag.
        /// </summary>
        public TTicketEscalation_V1 Escalation { get; set; }
        public bool ScheduledForResubmission { get; set; }
        public TTicketResubmission_V1 Resubmission { get; set; }
    }
}
