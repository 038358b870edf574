/*
 * Version 3 SaveLicenses reply. Unlike most save replies here, it adds a member, the string
 * FirstErrorMsg.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveLicensesResponse")]
    [Serializable]
    public class TSaveLicensesResponse_V3 : PublicApiResponse
    {
        public string FirstErrorMsg { get; set; }
    }
}
