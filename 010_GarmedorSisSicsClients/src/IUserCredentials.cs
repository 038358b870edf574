/*
 * Credentials that expose a user name and password.
 */
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients
{
    public interface IUserCredentials : ICredentials
    {
        string Username { get; }
        string Password { get; }
    }
}
