using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save companies request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCompanies")]
    public class TSaveCompaniesRequest_V2 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 2 and holds TCompany_V2 items. It is a different message from
            // "SaveCompanyList", which takes TCompany_V1.
            get { return 2; }
        }

        /// <summary>
        /// List of companies
        /// </summary>
        public List<TCompany_V2> Companies { get; private set; } = new List<TCompany_V2>();
    }
}
