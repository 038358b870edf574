/*
 * Abstracts looking up a single header value by key, in try-get style.
 */
namespace Garmedor.Sis.Sics.Interfaces.ServicePorts
{
    public interface IHeader
    {
        bool TryGetValue(string key, out string value);
    }
}
