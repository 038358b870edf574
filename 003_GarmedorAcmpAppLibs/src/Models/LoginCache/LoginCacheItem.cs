/*
 * Generic cache entry holding one settable item of any type.
 */
namespace Garmedor.Acmp.App.Libs.Models.LoginCache
{
	public class LoginCacheItem<T>
	{
		public T Item { get; set; }
	}
}
