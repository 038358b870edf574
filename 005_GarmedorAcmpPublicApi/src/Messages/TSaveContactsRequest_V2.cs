using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save contacts request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveContacts")]
    public class TSaveContactsRequest_V2 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            get { return 2; }
        }

        /// <summary>
        /// List of contacts that must be saved
        /// </summary>
        public List<TContact_V2> Contacts { get; private set; } = new List<TContact_V2>();
    }
}
