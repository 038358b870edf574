/*
 * Empty version 1 reply to SaveCPU that adds nothing to PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveCPUResponse")]
    [Serializable]
    public class TSaveCPUResponse_V1 : PublicApiResponse
    {
    }
}
