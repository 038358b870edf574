using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Acmp.PublicApi.Data;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several locations in one call. Each id is written as an element named "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteLocations")]
    public class TDeleteLocationsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// <para>The IDs of all the locations (in UUID-format) to be deleted.</para> 
        /// </summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> LocationIds { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteLocations.
        /// </summary>
        public override int Version => 1;
    }
}
