/*
 * Reply tagged ACMP GetContactListResponse, derived from PublicApiDataResponse, returning the
 * contacts as a list of TContactInfo_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetContactListResponse")]
    public class TGetContactListResponse_V1 : PublicApiDataResponse
    {
        public List<TContactInfo_V1> Contacts { get; set; }
    }
}
