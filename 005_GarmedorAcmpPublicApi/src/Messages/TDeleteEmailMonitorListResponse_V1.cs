/*
 * Response to a delete-email-monitor-list request. It has no fields beyond ResultCode and
 * ResultMessage.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteEmailMonitorListResponse")]
    public class TDeleteEmailMonitorListResponse_V1 : PublicApiResponse
    {
    }
}
