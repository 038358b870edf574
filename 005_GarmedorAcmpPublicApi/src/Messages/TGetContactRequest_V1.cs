/*
 * Version 1 request tagged ACMP GetContact that selects one contact by its AcmpGuid Id.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetContact")]
    public class TGetContactRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid Id { get; set; }
    }
}
