/*
 * Request for the list of asset collections. It has no fields apart from its fixed Version of 1.
 */
using System;

using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCollectionList")]
    public class TGetAssetCollectionListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
