/*
 * Request for the list of asset types. Apart from its Version of 1 it carries no fields.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetTypeList")]
    public class TGetAssetTypeListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
