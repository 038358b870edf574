/*
 * Base contract for anything that loads asynchronously with cancellation and reports the result as
 * an ErrorCode.
 */
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IProvider
	{
		Task<ErrorCode> LoadAsync(CancellationToken cancellationToken = default);
	}
}
