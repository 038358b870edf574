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
    public class TSaveCostCentersRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. It shares "SaveCostCenters" with V2, which holds TCostCenter_V2, and
            // this number tells the two apart.
            get { return 1; }
        }

        /// <summary>
        /// List of cost centers
        /// </summary>
        public List<TCostCenter_V1> CostCenters { get; private set; } = new List<TCostCenter_V1>();
    }
}
