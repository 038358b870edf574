/*
 * Response to a delete-working-time request. It has no fields beyond the inherited ResultCode and
 * ResultMessage.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteTicketWorkingTimeListResponse")]
    public class TDeleteTicketWorkingTimeListResponse_V1 : PublicApiResponse
    {
    }
}
