/*
 * Describes the rights a handler attribute declares and whether the handler requires
 * sent-by-target.
 */
namespace Garmedor.Sis.Sics.Icql
{
    public interface IIcqlHandlerAttribute
    {
        string[] Rights { get; }

        bool RequiresSentByTarget { get; }
    }
}
