using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several contacts in one call. Each id is written as an element named "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteContacts")]
    public class TDeleteContactsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// <para>The ID of all contacts (in UUID-format) to be deleted.</para>
        /// </summary>

        [XmlArrayItem("string")]
        public List<AcmpGuid> ContactIds { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteContacts.
        /// </summary>
        public override int Version => 1;
    }
}
