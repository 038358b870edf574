/*
 * Empty replies for versions 1 and 2 of SaveDepartments, under one message name, with nothing
 * added to PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveDepartmentsResponse")]
    [Serializable]
    public class TSaveDepartmentsResponse_V1 : PublicApiResponse
    {
    }

    [IcqlMessageAttribute("ACMP", "SaveDepartmentsResponse")]
    [Serializable]
    public class TSaveDepartmentsResponse_V2 : PublicApiResponse
    {
    }
}
