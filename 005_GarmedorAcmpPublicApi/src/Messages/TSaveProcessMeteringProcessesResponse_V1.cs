/*
 * Empty version 1 reply to SaveProcessMeteringProcesses that adds no members to PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveProcessMeteringProcessesResponse")]
    [Serializable]
    public class TSaveProcessMeteringProcessesResponse_V1 : PublicApiResponse
    {
    }
}
