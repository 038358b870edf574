/*
 * Transport kinds: Http is 0 and Tcp is 1, while Ws is set to 5.
 */
namespace Garmedor.Sis.Sics.Clients
{
    internal enum ProtocolType
    {
        Http,
        Tcp,
        Ws = 5
    }
}
