/*
 * Version 1 SaveTicketCosts reply. It derives from PublicApiDataResponse rather than
 * PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveTicketCostsResponse")]
    [Serializable]
    public class TSaveTicketCostsResponse_V1 : PublicApiDataResponse
    {
    }
}
