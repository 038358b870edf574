/*
 * Reply tagged ACMP GetDocumentResponse holding one TDocument_V1; it derives from
 * PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDocumentResponse")]
    public class TGetDocumentResponse_V1 : PublicApiResponse
    {
        public TDocument_V1 Document { get; set; }
    }
}
