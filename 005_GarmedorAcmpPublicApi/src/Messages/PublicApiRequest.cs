/*
 * Base class for every request message; each subclass must override Version with its own integer.
 */
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    public abstract class PublicApiRequest : IcqlMessage
    {
        public abstract int Version { get; }
    }
}
