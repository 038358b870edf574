/*
 * Response to a delete-assets request. It has no fields of its own, so success or failure shows
 * only in the inherited result code.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteAssetsResponse")]
    public class TDeleteAssetsResponse_V1 : PublicApiResponse
    {
    }
}
