/*
 * Two versions of the command-schema request each carry a list of command names and differ only in
 * Version, 1 or 2. Neither Commands list has an initializer, so it stays null until a caller
 * assigns one.
 */
using System;

using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetCommandSchemas")]
    public class TGetCommandSchemasRequest_V1 : PublicApiRequest
    {
        public List<string> Commands { get; set; }

        public override int Version => 1;
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetCommandSchemas")]
    public class TGetCommandSchemasRequest_V2 : PublicApiRequest
    {
        public List<string> Commands { get; set; }

        public override int Version => 2;
    }
}
