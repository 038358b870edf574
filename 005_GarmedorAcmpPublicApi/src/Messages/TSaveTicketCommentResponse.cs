/*
 * Empty replies for versions 1 and 2 of SaveTicketComment. Both are named
 * SaveTicketCommentResponse and add nothing to PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveTicketCommentResponse")]
    [Serializable]
    public class TSaveTicketCommentResponse_V1 : PublicApiResponse
    {
    }

    [IcqlMessageAttribute("ACMP", "SaveTicketCommentResponse")]
    [Serializable]
    public class TSaveTicketCommentResponse_V2 : PublicApiResponse
    {
    }
}
