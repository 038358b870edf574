/*
 * Version 1 request tagged ACMP GetCommandVersions whose only payload is a list of command name
 * strings in Commands.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCommandVersions")]
    public class TGetCommandVersionsRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public List<string> Commands { get; set; }
    }
}
