/*
 * Version 1 request tagged ACMP GetEmailMonitorList that passes a FilterText string, which stays
 * null unless set.
 */
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetEmailMonitorList")]
    public class TGetEmailMonitorListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public string FilterText { get; set; }
    }
}
