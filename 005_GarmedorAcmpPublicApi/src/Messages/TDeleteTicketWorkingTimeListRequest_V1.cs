using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Acmp.PublicApi.Data;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes working-time items of one ticket. The id list has no initializer, so it stays null
    /// until it is set.
    /// </summary>
    [Serializable()]
    [IcqlMessage("ACMP", "DeleteTicketWorkingTimeList")]
    public class TDeleteTicketWorkingTimeListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// <para>The ID of the ticket with the working time to be deleted.</para>
        /// </summary>
        public AcmpGuid TicketID { get; set; }

        /// <summary>
        /// <para>The IDs of all the ticket working time-items (in UUID-format) to be deleted.</para> 
        /// </summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> WorkingTimeIds { get; set; }

        /// <summary>
        /// Message version 1 of DeleteTicketWorkingTimeList.
        /// </summary>
        public override int Version => 1;
    }
}
