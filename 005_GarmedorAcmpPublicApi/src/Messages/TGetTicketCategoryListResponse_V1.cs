/*
 * Reply tagged ACMP GetTicketCategoryListResponse returning the categories as a list of
 * TTicketCategory_V1 entries.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketCategoryListResponse")]
    public class TGetTicketCategoryListResponse_V1 : PublicApiResponse
    {
        public List<TTicketCategory_V1> Categories { get; set; }
    }
}
