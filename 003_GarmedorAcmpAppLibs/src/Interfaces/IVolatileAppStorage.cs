/*
 * Key-value store of objects with typed reads; Get takes a fallback that defaults to default(T).
 */
namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IVolatileAppStorage
	{
		void Set(string key, object value);
		bool Contains(string key);
		T Get<T>(string key, T fallback = default);
		void Remove(string key);
	}
}
