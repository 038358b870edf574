/*
 * Contract for signing in with a login context or reconnecting; both calls are asynchronous,
 * cancellable and return a LoginResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Models;

namespace Garmedor.Acmp.App.Services
{
    public interface ILoginService
    {
        Task<LoginResult> LoginAsync(LoginContext context, CancellationToken cancellationToken = default);
        Task<LoginResult> ReconnectAsync(CancellationToken cancellationToken = default);
    }
}
