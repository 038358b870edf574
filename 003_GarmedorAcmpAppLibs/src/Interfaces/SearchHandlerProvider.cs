/*
 * Supplies search handlers typed by item type and criteria type, optionally for a given version.
 * Each handler runs a search that returns an ErrorCode with the matching items, and it exposes the
 * criteria of the last executed search as a settable property.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ISearchHandlerProvider
	{
		/// <summary>
		/// Callers normally leave out method and file; the compiler then fills them with the
		/// calling member's name and source file path.
		/// </summary>
		ISearchHandler<TInfo, TSearchCriteria> GetSearchHandler<TInfo, TSearchCriteria>([CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]")
			where TInfo : AcmpData
			where TSearchCriteria : SearchCriteria;
		ISearchHandler<TInfo, TSearchCriteria> GetSearchHandler<TInfo, TSearchCriteria>(int version, [CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]")
			where TInfo : AcmpData
			where TSearchCriteria : SearchCriteria;
	}

	/// <summary>
	/// Untyped base, so handlers of any item and criteria type can be stored together.
	/// </summary>
	public interface ISearchHandler
	{
	}

	public interface ISearchHandler<TInfo, TSearchCriteria> : ISearchHandler
		where TInfo : AcmpData
		where TSearchCriteria : SearchCriteria
	{
		/// <summary>
		/// The result comes back as a tuple with the ErrorCode first, the same shape the data store
		/// interfaces use.
		/// </summary>
		Task<(ErrorCode, IEnumerable<TInfo>)> Search(TSearchCriteria searchCriteria);
		/// <summary>
		/// This property has a setter as well as a getter, so callers can both read and replace the
		/// stored criteria.
		/// </summary>
		TSearchCriteria LastExecutedSearch { get; set; }
	}
}
