/*
 * Runs actions on the main thread, either without waiting or as an awaitable task, and reports the
 * runtime platform name.
 */
using System;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IDevice
	{
		void BeginInvokeOnMainThread(Action action);
		Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> func);
		Task InvokeOnMainThreadAsync(Action action);

		string RuntimePlatform { get; }
	}
}
