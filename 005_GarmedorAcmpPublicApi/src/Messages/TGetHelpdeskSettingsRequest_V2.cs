/*
 * Version 2 request under the same GetHelpdeskSettings tag; it adds no fields, only a different
 * Version.
 */
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetHelpdeskSettings")]
    public class TGetHelpdeskSettingsRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
    }
}
