using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save cost centers request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCostCenters")]
    public class TSaveCostCentersRequest_V2 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 2. It shares "SaveCostCenters" with V1 and holds TCostCenter_V2 items; this
            // number tells the two apart.
            get { return 2; }
        }

        /// <summary>
        /// List of cost centers
        /// </summary>
        public List<TCostCenter_V2> CostCenters { get; private set; } = new List<TCostCenter_V2>();
    }
}
