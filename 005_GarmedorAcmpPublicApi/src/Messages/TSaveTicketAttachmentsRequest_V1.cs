/*
 * Version 1 SaveTicketAttachments request that pairs a ticket id with a list of attachment
 * records.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveTicketAttachments")]
    [Serializable]
    public class TSaveTicketAttachmentsRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid TicketID { get; set; }
        /// <summary>
        /// There is no initializer, so this is null until a caller assigns it.
        /// </summary>
        public List<TTicketAttachment_V1> Attachments { get; set; }
    }
}
