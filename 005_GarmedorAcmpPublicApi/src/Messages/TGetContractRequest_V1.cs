/*
 * Version 1 request tagged ACMP GetContract that selects one contract by its AcmpGuid Id.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetContract")]
    public class TGetContractRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid Id { get; set; }
    }
}
