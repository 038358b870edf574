/*
 * Reply under the same GetContactResponse tag as TGetContactResponse_V1, with Contact typed as
 * TContact_V3.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetContactResponse")]
    public class TGetContactResponse_V2 : PublicApiDataResponse
    {
        public TContact_V3 Contact { get; set; }
    }
}
