/*
 * Returns the data store for an item type T, typed as the interface TInterface that the caller
 * asks for, and optionally for a given version.
 */
using System.Runtime.CompilerServices;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IDataStoreProvider
	{
		/// <summary>
		/// Callers normally leave out method and file; the compiler then passes the calling
		/// member's name and its source file path in place of the defaults.
		/// </summary>
		TInterface GetDataStore<T, TInterface>([CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]");
		TInterface GetDataStore<T, TInterface>(int version, [CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]");
	}
}
