/*
 * Request for the application settings. It takes no parameters and reports Version 1, so the
 * message type is the whole request.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAcmpAppSettings")]
    public class TGetAcmpAppSettingsRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
