/*
 * Reply tagged ACMP GetCommandVersionsResponse carrying a list of TCommandVersion_V1 entries;
 * unlike the requests, it sets no Version itself.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCommandVersionsResponse")]
    public class TGetCommandVersionsResponse_V1 : PublicApiResponse
    {
        public List<TCommandVersion_V1> CommandVersions { get; set; }
    }
}
