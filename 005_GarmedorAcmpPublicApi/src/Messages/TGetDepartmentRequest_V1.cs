/*
 * Version 1 request tagged ACMP GetDepartment that selects one department by its AcmpGuid Id.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDepartment")]
    public class TGetDepartmentRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid Id { get; set; }
    }
}
