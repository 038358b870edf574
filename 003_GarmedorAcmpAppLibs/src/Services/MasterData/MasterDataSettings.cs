/*
 * Holds the master-data settings returned by the server, together with the fixed key under which
 * they are registered for login caching.
 */
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Libs.Services.MasterData
{
    public class MasterDataSettings
    {
        /// <summary>
        /// Fixed key passed as the data-version key when registering with the login caching
        /// service.
        /// </summary>
        public static readonly AcmpGuid DataVersionKey = new AcmpGuid(Guid.Parse("{35889059-A080-46C3-9EF2-291003102AEB}"));

        public IList<Guid> ContactCustomFieldIdsOrdered { get; set; }
        public IList<ContractType> ContractTypes { get; set; }
        public IList<DocumentType> DocumentTypes { get; set; }
        public int MaxDocumentSize { get; set; }
    }
}
