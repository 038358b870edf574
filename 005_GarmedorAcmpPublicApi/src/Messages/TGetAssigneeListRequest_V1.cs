/*
 * Request for the assignee list. It has no fields, only its Version of 1.
 */
using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssigneeList")]
    public class TGetAssigneeListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
    }
}
