using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several ticket attachments in one call. Each id is written as an element named
    /// "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteTicketAttachments")]
    public class TDeleteTicketAttachmentsRequest_V1 : PublicApiRequest
    {
        ///<summary>
        ///<para>The IDs of all the attachments (in UUID-format) to be deleted.</para>
        ///</summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> AttachmentIds { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteTicketAttachments.
        /// </summary>
        public override int Version => 1;
    }
}
