/*
 * Lists assignees as TAssigneeInfo_V1 items, with the AcmpGuid Version from PublicApiDataResponse.
 * The list starts empty rather than null.
 */
using System;

using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssigneeListResponse")]
    public class TGetAssigneeListResponse_V1 : PublicApiDataResponse
    {
        public List<TAssigneeInfo_V1> Assignees { get; set; } = new List<TAssigneeInfo_V1>();
    }
}
