using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save company list request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCompanyList")]
    public class TSaveCompanyListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. CompanyList has a private setter, so callers fill the list that starts
            // empty and cannot replace it.
            get { return 1; }
        }

        /// <summary>
        /// List of companies that must be saved
        /// </summary>
        public List<TCompany_V1> CompanyList { get; private set; } = new List<TCompany_V1>();
    }
}
