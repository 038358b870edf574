/*
 * Response to a delete-contacts request. It carries only the inherited result code and message.
 */
using System;

using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteContactsResponse")]
    public class TDeleteContactsResponse_V1 : PublicApiResponse
    {
    }
}
