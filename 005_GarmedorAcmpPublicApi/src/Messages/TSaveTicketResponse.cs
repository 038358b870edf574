/*
 * Empty replies for the four SaveTicket versions, one class for each request version. All share
 * the SaveTicketResponse name and add nothing to PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// All four classes have the same shape, so only the class name separates them in this code.
    /// </summary>
    [IcqlMessageAttribute("ACMP", "SaveTicketResponse")]
    [Serializable]
    public class TSaveTicketResponse_V1 : PublicApiResponse
    {
    }

    [IcqlMessageAttribute("ACMP", "SaveTicketResponse")]
    [Serializable]
    public class TSaveTicketResponse_V2 : PublicApiResponse
    {
    }

    [IcqlMessageAttribute("ACMP", "SaveTicketResponse")]
    [Serializable]
    public class TSaveTicketResponse_V3 : PublicApiResponse
    {
    }

    [IcqlMessageAttribute("ACMP", "SaveTicketResponse")]
    [Serializable]
    public class TSaveTicketResponse_V4 : PublicApiResponse
    {
    }
}
