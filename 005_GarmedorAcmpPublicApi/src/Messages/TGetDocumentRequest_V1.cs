/*
 * Version 1 request tagged ACMP GetDocument that identifies one document by its AcmpGuid
 * DocumentId.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDocument")]
    public class TGetDocumentRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid DocumentId { get; set; }
    }
}
