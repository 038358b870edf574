/*
 * Base class for response messages, holding an integer result code and a text message.
 * AcmpErrorCode is a plain cast of that integer, with no range check.
 */
using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    public abstract class PublicApiResponse : IcqlMessage
    {
        public int ResultCode { get; set; }
        public string ResultMessage { get; set; }

        public AcmpResultCode AcmpErrorCode => (AcmpResultCode)ResultCode;
    }
}
