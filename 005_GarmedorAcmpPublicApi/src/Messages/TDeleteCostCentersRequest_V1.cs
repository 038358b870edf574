using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several cost centers in one call. Each id is written as an element named "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteCostCenters")]
    public class TDeleteCostCentersRequest_V1 : PublicApiRequest
    {
        ///<summary>
        ///<para>The IDs of all the cost-centers (in UUID-format) to be deleted.</para>
        ///</summary>

        [XmlArrayItem("string")]
        public List<AcmpGuid> CostCenterIds { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteCostCenters.
        /// </summary>
        public override int Version => 1;
    }
}
