/*
 * The endpoint, host and port of a SICS connection.
 */
namespace Garmedor.Sis.Sics.Clients
{
    public interface ISicsConnectionContext
    {
        string Endpoint { get; }
        string Host { get; }
        int Port { get; }
    }
}
