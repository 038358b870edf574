using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket template list response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketTemplateListResponse")]
    public class TGetTicketTemplateListResponse_V1 : PublicApiDataResponse
    {
        /// <summary>
        /// List of ticket template infos
        /// </summary>
        public List<TTicketTemplateInfo_V1> TemplateList { get; set; } = new List<TTicketTemplateInfo_V1>();
    }
}
