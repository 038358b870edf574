/*
 * Two versions of the command-schema response return TCommandSchema_V1 or TCommandSchema_V2 items
 * under one message name. Neither list is initialized, so a response built without setting it
 * holds null.
 */
using System;

using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetCommandSchemasResponse")]
    public class TGetCommandSchemasResponse_V1 : PublicApiResponse
    {
        public List<TCommandSchema_V1> CommandSchemas { get; set; }
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetCommandSchemasResponse")]
    public class TGetCommandSchemasResponse_V2 : PublicApiResponse
    {
        public List<TCommandSchema_V2> CommandSchemas { get; set; }
    }
}
