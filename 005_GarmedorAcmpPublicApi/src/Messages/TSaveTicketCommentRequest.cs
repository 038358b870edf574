/*
 * Two versions of the SaveTicketComment request under one message name. Version 1 carries a
 * TTicketComment_V2, while version 2 carries a TTicketComment_V3.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveTicketComment")]
    [Serializable]
    public class TSaveTicketCommentRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public TTicketComment_V2 Comment { get; set; }
    }

    [IcqlMessageAttribute("ACMP", "SaveTicketComment")]
    [Serializable]
    public class TSaveTicketCommentRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
        public TTicketComment_V3 Comment { get; set; }
        /// <summary>
        /// Only version 2 can send a working time record together with the comment.
        /// </summary>
        public TTicketWorkingTime_V1 WorkingTime { get; set; }
    }
}
