/*
 * Empty version 1 reply to SaveLinuxSoftware that adds no members to PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveLinuxSoftwareResponse")]
    [Serializable]
    public class TSaveLinuxSoftwareResponse_V1 : PublicApiResponse
    {
    }
}
