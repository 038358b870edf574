/*
 * Four versions of the get-asset request carry the same message name and the same single Id. Only
 * the Version they report, 1 to 4, sets them apart. A further version would follow the same
 * pattern: a new class with the same name tag and a new Version value.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAsset")]
    public class TGetAssetRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid Id { get; set; }
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetAsset")]
    public class TGetAssetRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
        public AcmpGuid Id { get; set; }
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetAsset")]
    public class TGetAssetRequest_V3 : PublicApiRequest
    {
        public override int Version => 3;
        public AcmpGuid Id { get; set; }
    }

    /// <summary>
    /// Its Version of 4 lines up with TGetAssetResponse_V4, the only response shown that holds a
    /// TAsset_V4.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetAsset")]
    public class TGetAssetRequest_V4 : PublicApiRequest
    {
        public override int Version => 4;
        public AcmpGuid Id { get; set; }
    }
}
