/*
 * Version 2 request under the same ACMP GetLocation tag as version 1; only the Version value tells
 * them apart.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetLocation")]
    public class TGetLocationRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
        public AcmpGuid Id { get; set; }
    }
}
