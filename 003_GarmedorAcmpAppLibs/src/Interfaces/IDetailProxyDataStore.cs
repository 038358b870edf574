/*
 * Data store for detail items that also serves single items by id; UpdateMain takes an async
 * loader for the main item and a converter from that item and a Guid to a detail.
 */
using System;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IDetailProxyDataStore<TMain, TDetail> : IDataStore, IItemDataStore<TDetail> 
		where TDetail : AcmpData
	{
		void UpdateMain(Func<Task<(ErrorCode, TMain item)>> getMain, Func<TMain, Guid, TDetail> converter);
	}
}
