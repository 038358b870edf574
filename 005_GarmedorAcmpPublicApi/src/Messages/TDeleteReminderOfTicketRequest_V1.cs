using System;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Acmp.PublicApi.Data;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Removes the reminder of one ticket. The ticket is named by its id.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteReminderOfTicket")]
    public class TDeleteReminderOfTicketRequest_V1 : PublicApiRequest
    {
        ///<summary>
        ///<para>The ID of the ticket (in UUID format) to delete the reminder.</para>
        ///</summary>
        public AcmpGuid TicketId { get; set; }

        /// <summary>
        /// Message version 1 of DeleteReminderOfTicket.
        /// </summary>
        public override int Version => 1;
    }
}
