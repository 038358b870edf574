using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Acmp.PublicApi.Data;


namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes several e-mail monitors in one call. Each id is written as an element named
    /// "string".
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteEmailMonitorList")]
    public class TDeleteEmailMonitorListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// <para>The ID of all email-monitors (in UUID format) to be deleted.</para>
        /// </summary>
        [XmlArrayItem("string")]
        public List<AcmpGuid> EmailIDList { get; private set; } = new List<AcmpGuid>();

        /// <summary>
        /// Message version 1 of DeleteEmailMonitorList.
        /// </summary>
        public override int Version => 1;
    }
}
