/*
 * Version 1 request tagged ACMP GetTicketCategoryList, with no parameters beyond its base class.
 */
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketCategoryList")]
    public class TGetTicketCategoryListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
