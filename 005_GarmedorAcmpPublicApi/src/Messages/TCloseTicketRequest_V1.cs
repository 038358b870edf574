using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Closes one ticket. Linked tickets can be closed in the same call.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "CloseTicket")]
    public class TCloseTicketRequest_V1 : PublicApiRequest
    {

        public override int Version => 1;
        /// <summary>
        /// <para>The ID of the ticket to close (in UUID format).</para>
        /// </summary>
        public AcmpGuid TicketId { get; set; }

        /// <summary>
        /// <para>A comment for the ticket closing.</para>
        /// </summary>
        public TTicketComment_V3 Comment { get; set; }

        /// <summary>
        /// <para>The category of the ticket (zero UUID means empty GUID)</para>
        /// </summary>
        public AcmpGuid CategoryId { get; set; }

        /// <summary>
        /// <para>The solution of the ticket (zero UUID means empty GUID)</para>
        /// </summary>
        public AcmpGuid ResolutionId { get; set; }

        /// <summary>
        /// Assignee to record on the ticket when it is closed.
        /// </summary>
        public TAssigneeInfo_V1 Assignee { get; set; }

        /// <summary>
        /// <para>A list of which related tickets are also to be closed.</para>
        /// </summary>
        public List<string> CloseLinkedTicketIds { get; set; }

        /// <summary>
        /// Working time to book on the ticket as part of closing it.
        /// </summary>
        public TTicketWorkingTime_V1 WorkingTime { get; set; }
    }
}
