/*
 * Response to a delete-locations request. It carries only the inherited result code and message.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteLocationsResponse")]
    public class TDeleteLocationsResponse_V1 : PublicApiResponse
    {
    }
}
