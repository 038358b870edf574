/*
 * Reply tagged ACMP GetEmailMonitorListResponse returning a list of TEmail_V1 entries in
 * EmailList.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetEmailMonitorListResponse")]
    public class TGetEmailMonitorListResponse_V1 : PublicApiResponse
    {
        public List<TEmail_V1> EmailList { get; set; }
    }
}
