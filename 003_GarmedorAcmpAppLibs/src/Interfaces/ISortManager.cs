/*
 * Exposes the sort methods for an item type as a read-only collection.
 */
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ISortManager<T> where T : AcmpData
	{
		IReadOnlyCollection<SortMethod<T>> Methods { get; }
	}
}
