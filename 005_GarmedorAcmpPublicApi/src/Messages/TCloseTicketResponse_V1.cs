/*
 * Response to a close-ticket request. It adds no fields, so only ResultCode and ResultMessage
 * report the outcome.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "CloseTicketResponse")]
    public class TCloseTicketResponse_V1 : PublicApiResponse
    {
    }
}
