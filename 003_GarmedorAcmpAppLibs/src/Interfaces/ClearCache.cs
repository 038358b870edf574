/*
 * Declares a cache that can drop its items and a service that clears caches.
 */
namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IClearableCache
	{
		void ClearCachedItems();
	}

	public interface IClearCacheService
	{
		void Clear();
	}
}
