/*
 * Event notice that derives directly from IcqlMessage, not from the request or response bases. It
 * therefore has no Version and no result code, only an event type string and a list of base-data
 * items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "Event")]
    public class TEventNotifierMessage_V1 : IcqlMessage
    {
        public string EventType { get; set; }
        public List<TPublicAPIBaseData> Items { get; set; }
    }
}
