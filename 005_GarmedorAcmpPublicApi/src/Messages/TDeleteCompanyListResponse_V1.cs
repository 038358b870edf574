/*
 * Response to a delete-company-list request. It has no fields beyond the inherited ResultCode and
 * ResultMessage.
 */
using System;

using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteCompanyListResponse")]
    public class TDeleteCompanyListResponse_V1 : PublicApiResponse
    {
    }
}
