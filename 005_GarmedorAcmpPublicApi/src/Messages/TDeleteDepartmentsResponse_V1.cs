/*
 * Response to a delete-departments request. It adds nothing to the inherited result code and
 * message.
 */
using System;

using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteDepartmentsResponse")]
    public class TDeleteDepartmentsResponse_V1 : PublicApiResponse
    {
    }
}
