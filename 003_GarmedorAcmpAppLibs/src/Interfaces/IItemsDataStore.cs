/*
 * Fetches the items of one type without any criteria and returns an ErrorCode together with the
 * sequence.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IItemsDataStore<T> where T : AcmpData
	{
		Task<(ErrorCode, IEnumerable<T> items)> GetItems();
	}
}
