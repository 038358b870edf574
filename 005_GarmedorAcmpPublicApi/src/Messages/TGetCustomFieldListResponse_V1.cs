/*
 * Reply tagged ACMP GetCustomFieldListResponse, derived from PublicApiResponse rather than
 * PublicApiDataResponse, returning a list of TCustomField_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCustomFieldListResponse")]
    public class TGetCustomFieldListResponse_V1 : PublicApiResponse
    {
        public List<TCustomField_V1> CustomFields { get; set; }
    }
}
