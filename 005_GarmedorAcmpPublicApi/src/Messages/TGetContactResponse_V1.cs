/*
 * Reply tagged ACMP GetContactResponse whose Contact is a TContact_V2 record, not a TContact_V1.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetContactResponse")]
    public class TGetContactResponse_V1 : PublicApiDataResponse
    {
        public TContact_V2 Contact { get; set; }
    }
}
