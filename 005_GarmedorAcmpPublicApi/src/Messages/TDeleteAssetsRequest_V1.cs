using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several assets in one call. Each id is written as an element named "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteAssets")]
    public class TDeleteAssetsRequest_V1 : PublicApiRequest
    {
        ///<summary>
        ///<para>The ID of all assets (in UUID-format) to be deleted.</para>
        ///</summary>

        [XmlArrayItem("string")]
        public List<AcmpGuid> AssetIds { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteAssets.
        /// </summary>
        public override int Version => 1;
    }
}
