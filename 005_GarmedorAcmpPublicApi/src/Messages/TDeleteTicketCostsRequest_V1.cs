using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes ticket costs. Unlike the other bulk deletes, this list has a public setter, so it
    /// can be replaced.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteTicketCosts")]
    public class TDeleteTicketCostsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// <para>The IDs (GUID) of the ticket costs to be deleted.</para>
        /// </summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> TicketCostIds { get; set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteTicketCosts.
        /// </summary>
        public override int Version => 1;
    }
}
