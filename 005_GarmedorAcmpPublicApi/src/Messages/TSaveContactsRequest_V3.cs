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
    public class TSaveContactsRequest_V3 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 3 and holds TContact_V3 items. Contacts has a private setter, so callers
            // fill the list that starts empty.
            get { return 3; }
        }

        /// <summary>
        /// List of contacts that must be saved
        /// </summary>
        public List<TContact_V3> Contacts { get; private set; } = new List<TContact_V3>();
    }
}
