/*
 * A password hash keyed by a version number that Acmp2 looks up from the salt reply.
 */
namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols.Acmp.PasswordHashAlgorithms
{
    public interface IAcmpPasswordHashAlgorithm
    {
        int PasswordVersion { get; }
        string Hash(string password, string salt, int iterationCount);
    }
}
