/*
 * Wraps a typed public API response with an app error code; it counts as valid only when Response
 * is non-null.
 */
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App
{
    public class AppPublicApiResponse<T> where T : PublicApiResponse
    {
        public T Response { get; set; }
        public AppErrorCode AppErrorCode { get; set; }
        public bool IsValidResponse => Response != null;
    }
}
