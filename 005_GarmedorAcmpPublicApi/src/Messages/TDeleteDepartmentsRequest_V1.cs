using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several departments in one call. Each id is written as an element named "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteDepartments")]
    public class TDeleteDepartmentsRequest_V1 : PublicApiRequest
    {
        ///<summary>
        ///<para>The IDs of all the departments (in UUID-format) to be deleted.</para>
        ///</summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> DepartmentIds { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteDepartments.
        /// </summary>
        public override int Version => 1;
    }
}
