/*
 * Reads, saves and clears login cache items of any reference type, and the reader chooses whether
 * the data version is included.
 */
using Garmedor.Acmp.App.Libs.Models.LoginCache;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ICachingSettingsService
	{
		LoginCacheItem<T> Get<T>(bool withDataVersion) where T : class;
		void Save<T>(LoginCacheItem<T> item) where T : class;
		void Clear();
	}
}
