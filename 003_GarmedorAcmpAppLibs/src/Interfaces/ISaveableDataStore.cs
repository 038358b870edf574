/*
 * Saves one or more items and reports the outcome as an ErrorCode.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ISaveableDataStore<T> where T : AcmpData
	{
		Task<ErrorCode> SaveItems(params T[] item);
	}
}
