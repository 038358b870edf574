/*
 * Reply tagged ACMP GetOwnUserRightsResponse holding two AcmpGuid lists, AcmpRights and
 * VisibleActionIds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetOwnUserRightsResponse")]
    public class TGetOwnUserRightsResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// With XmlSerializer, each AcmpGuid in this list and in VisibleActionIds is written as a
        /// &lt;string&gt; item element.
        /// </summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> AcmpRights { get; set; }
        [XmlArrayItem("string")]
        public List<AcmpGuid> VisibleActionIds { get; set; }
    }
}
