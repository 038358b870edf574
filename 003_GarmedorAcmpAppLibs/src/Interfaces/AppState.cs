/*
 * Lets callers register and unregister async callbacks under an id for each app lifecycle state.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IAppStateService
	{
		void Register(Guid id, Func<System.Threading.Tasks.Task> callback, AppState status);
		void Unregister(Guid id, AppState status);
	}

	public enum AppState
	{
		OnResume,
		OnStart,
		OnSleep
	}
}
