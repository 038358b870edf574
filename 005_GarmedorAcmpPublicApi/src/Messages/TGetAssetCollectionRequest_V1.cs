/*
 * Two versions of the get-asset-collection request share one message name and one ID field. They
 * differ only in the Version they report, 1 or 2.
 */
using System;

using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCollection")]
    public class TGetAssetCollectionRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid ID { get; set; }
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCollection")]
    public class TGetAssetCollectionRequest_V2 : PublicApiRequest
    {
        /// <summary>
        /// Mirrors the V1 class field for field, so the overridden Version is what sets it apart.
        /// </summary>
        public override int Version => 2;
        public AcmpGuid ID { get; set; }
    }
}
