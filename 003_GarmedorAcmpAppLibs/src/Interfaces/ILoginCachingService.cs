/*
 * Lets components register, under a name, how to refresh a value of type T, what to do on an
 * update and on the first login, and for which login types. Handle takes a login type and returns
 * an ErrorCode.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.LoginCache;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ILoginCachingService
	{
		AcmpServerInfo AcmpServerInfo { get; }

		/// <summary>
		/// LoginType is a flags enum, so one registration can cover several kinds; for example,
		/// Password | Token is 3. The priority defaults to uint.MaxValue and dataVersionKey to
		/// null.
		/// </summary>
		void Register<T>(string registrator, Func<CancellationToken, Task<(ErrorCode, T)>> refreshItems, Func<T, Task> onUpdate, Action<T> onFirstLogin, LoginType loginType, Guid? dataVersionKey = null, uint priority = uint.MaxValue) where T : class;
		Task<ErrorCode> Handle(LoginType loginType, CancellationToken cancellationToken = default);
	}
}
