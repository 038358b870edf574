using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several companies in one call. Each id is written as an element named "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteCompanyList")]
    public class TDeleteCompanyListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// <para>The IDs of all the companies (in UUID-format) to be deleted.</para> 
        /// </summary>

        [XmlArrayItem("string")]
        public List<AcmpGuid> CompanyIds { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteCompanyList.
        /// </summary>
        public override int Version => 1;
    }
}
