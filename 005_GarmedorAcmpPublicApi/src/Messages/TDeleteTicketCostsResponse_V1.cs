/*
 * Response to a delete-ticket-costs request. It carries only the inherited result fields.
 */
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteTicketCostsResponse")]
    public class TDeleteTicketCostsResponse_V1 : PublicApiResponse
    {
    }
}
