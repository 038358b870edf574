/*
 * Request for the links of one asset, identified by its AcmpGuid AssetId. Version is fixed at 1.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetLinkListOfAsset")]
    public class TGetAssetLinkListOfAssetRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid AssetId { get; set; } 
    }
}
