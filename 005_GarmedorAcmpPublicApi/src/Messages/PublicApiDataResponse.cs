/*
 * Base class for responses that carry data; it adds an AcmpGuid Version to the result fields.
 */
using Garmedor.Acmp.PublicApi.Data;

namespace Garmedor.Acmp.PublicApi.Messages
{
    public abstract class PublicApiDataResponse : PublicApiResponse
    {
        public AcmpGuid Version { get; set; }
    }
}
