/*
 * Response to a delete-reminder request. The inherited ResultCode and ResultMessage are its only
 * content.
 */
using System;

using System.Xml.Serialization;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteReminderOfTicketResponse")]
    public class TDeleteReminderOfTicketResponse_V1 : PublicApiResponse
    {
    }
}
