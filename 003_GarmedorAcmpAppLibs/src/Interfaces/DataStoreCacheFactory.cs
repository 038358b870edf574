/*
 * Builds caches that turn public API data responses into app items through a caller-supplied async
 * converter, with one cache kind for single items and one for lists.
 */
using System;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IDataStoreCacheFactory
	{
		IDataStoreCacheService<TResponse, TItem> Create<TResponse, TItem>(Func<TResponse, Task<TItem>> converter)
			where TResponse : PublicApiDataResponse, new()
			where TItem : AcmpData;

		/// <summary>
		/// This overload differs from the one above only in the converter's return type, so a
		/// converter returning Task&lt;IEnumerable&lt;TItem&gt;&gt; selects the list cache.
		/// </summary>
		IDataStoreListCacheService<TResponse, System.Collections.Generic.IEnumerable<TItem>> Create<TResponse, TItem>(Func<TResponse, Task<System.Collections.Generic.IEnumerable<TItem>>> converter)
			where TResponse : PublicApiDataResponse, new()
			where TItem : AcmpData;
	}

	public interface IDataStoreCacheService<TResponse, TItem> 
		where TResponse : PublicApiDataResponse
		where TItem : class
	{
		/// <summary>
		/// Items are keyed by Guid, and the result is returned as an ErrorCode paired with the
		/// item.
		/// </summary>
		Task<(ErrorCode, TItem)> GetCachedResult(PublicApiRequest request, Guid item);
		void Invalidate(Guid item);
	}

	public interface IDataStoreListCacheService<TResponse, TItem> 
		where TResponse : PublicApiDataResponse
		where TItem : class
	{
		/// <summary>
		/// Neither method takes an item id, unlike the single-item cache, so Invalidate applies to
		/// the cached list as a whole.
		/// </summary>
		Task<(ErrorCode, TItem)> GetCachedResult(PublicApiRequest request);
		void Invalidate();
	}
}
