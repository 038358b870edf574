/*
 * Keeps, per app lifecycle state, a set of async callbacks keyed by Guid and fires them when the
 * app starts, sleeps or resumes. Register and Unregister change the set for one state. OnStart,
 * OnSleep and OnResume enumerate their set and start each callback with Task.Run without awaiting
 * it. They therefore return before the callbacks finish, and exceptions from callbacks are not
 * observed here.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Services {
    public class AppStateService : IAppStateService {
        private readonly ILogger logger;
        /// <summary>
        /// Only these three states have entries; passing any other AppState value to Register,
        /// Unregister or the On methods throws KeyNotFoundException.
        /// </summary>
        private Dictionary<AppState, ConcurrentDictionary<Guid, Func<Task>>> handlers = new Dictionary<AppState, ConcurrentDictionary<Guid, Func<Task>>> {
      { AppState.OnResume, new ConcurrentDictionary<Guid, Func<Task>>() },
      { AppState.OnSleep, new ConcurrentDictionary<Guid, Func<Task>>() },
      { AppState.OnStart, new ConcurrentDictionary<Guid, Func<Task>>() }
    };

        public AppStateService(ILogger logger) {
            this.logger = logger;
        }

        public void Register(Guid id, Func<Task> callback, AppState state) {
            logger.LogInformation($"Register State handler: {state.ToString()} - {id.ToString()}");

            // TryAdd keeps the callback already stored under an id; registering the same id again
            // is silently ignored.
            handlers[state].TryAdd(id, callback);
        }

        public void Unregister(Guid id, AppState state) {
            logger.LogInformation($"Unregister State handler: {state.ToString()} - {id.ToString()}");

            // Removing an id that is not registered is a no-op.
            handlers[state].TryRemove(id, out _);
        }

        public void OnStart() {
            logger.LogInformation("Executing OnStart Handlers");

            // ConcurrentDictionary allows enumeration while other threads register or unregister;
            // entries changed during the loop may or may not be seen.
            foreach(var handler in handlers[AppState.OnStart]) {
                logger.LogDebug($"Executing OnStart Handler - {handler.Key.ToString()}");

                // Fire & Forget
                Task.Run(async () => await handler.Value().ConfigureAwait(false));
            }
        }

        public void OnSleep() {
            logger.LogInformation("Executing OnSleep Handlers");

            foreach(var handler in handlers[AppState.OnSleep]) {
                logger.LogDebug($"Executing OnSleep Handler - {handler.Key.ToString()}");

                // Fire & Forget
                Task.Run(async () => await handler.Value().ConfigureAwait(false));
            }
        }

        public void OnResume() {
            logger.LogInformation("Executing OnResume Handlers");

            foreach(var handler in handlers[AppState.OnResume]) {
                logger.LogDebug($"Executing OnResume Handler - {handler.Key.ToString()}");

                // Fire & Forget
                Task.Run(async () => await handler.Value().ConfigureAwait(false));
            }
        }
    }
}
