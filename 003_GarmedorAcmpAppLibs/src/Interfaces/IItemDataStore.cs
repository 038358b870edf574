/*
 * Fetches one item by its Guid and returns an ErrorCode together with the item.
 */
using System;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IItemDataStore<T> where T : AcmpData
	{
		Task<(ErrorCode, T item)> GetItem(Guid id);
	}
}
