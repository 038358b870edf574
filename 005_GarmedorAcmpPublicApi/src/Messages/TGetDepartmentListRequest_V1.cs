/*
 * Version 1 request tagged ACMP GetDepartmentList, with no parameters beyond its base class.
 */
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDepartmentList")]
    public class TGetDepartmentListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
