/*
 * The hash for password version 4. Acmp2 keys this algorithm by PasswordVersion and uses it when a
 * salt reply states version 4.
 */
using Garmedor.Sis.Sics.Interfaces;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols.Acmp.PasswordHashAlgorithms
{
    public class AcmpPasswordHashAlgorithm4 : IAcmpPasswordHashAlgorithm
    {
        public int PasswordVersion => 4;

        public string Hash(string password, string salt, int iterationCount)
        {
            return Hashing.Hash(password, salt, iterationCount: iterationCount);
        }
    }
}
