/*
 * Request for server information. It carries no fields beyond its Version of 1, so the message
 * type alone says what is asked.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetACMPServerInfo")]
    public class TGetACMPServerInfoRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
