/*
 * Version 1 request tagged ACMP GetDataVersions, carrying a list of AcmpGuid keys.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDataVersions")]
    public class TGetDataVersionsRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        /// <summary>
        /// XmlSerializer writes each key as a &lt;string&gt; element inside the Keys wrapper
        /// element.
        /// </summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> Keys { get; set; }
    }
}
