/*
 * Version 1 request tagged ACMP GetQueryList that picks the kind of query list through a
 * TQueryKind_V1 value.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetQueryList")]
    public class TGetQueryListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public TQueryKind_V1 QueryKind { get; set; }
    }
}
