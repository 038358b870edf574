/*
 * Request for the number of assets. It has no filter fields, only its Version of 1.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCount")]
    public class TGetAssetCountRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
