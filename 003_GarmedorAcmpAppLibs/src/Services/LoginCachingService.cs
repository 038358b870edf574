/*
 * Runs per-login data refresh callbacks that components register, and keeps their results in a
 * settings-backed cache. Register wraps each callback set in a Handler for every login-type flag
 * and stores it in a bag per LoginType. Handle then does one of two things: the first call runs a
 * one-time first-login pass over all bags, and later calls run the update callbacks for the given
 * login type, lowest Priority first. Each handler's work goes through FirstLogin<T> and Update<T>,
 * which load and save cached items and may ask the server for a data version. ResetFirstLogin
 * re-arms the first-login pass, which also fills AcmpServerInfo.
 */
namespace Garmedor.Acmp.App.Libs.Services
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Threading.Tasks;
    using Garmedor.Acmp.App.Interfaces;
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.App.Libs.Models;
    using Garmedor.Acmp.App.Libs.Models.LoginCache;
    using Garmedor.Acmp.Data;
    using Garmedor.Acmp.PublicApi.Data;
    using Garmedor.Acmp.PublicApi.Messages;
    using Garmedor.Logging;
    using Garmedor.Utility;
    using Garmedor.Utility.Extensions;

    public class LoginCachingService : ILoginCachingService, IClearableCache
    {
        /// <summary>
        /// Filled by the first-login pass from the server info reply. It stays null until that pass
        /// reaches the request. It is set to null when the server lacks the command, when the reply
        /// is invalid or when the request throws.
        /// </summary>
        public AcmpServerInfo AcmpServerInfo { get; private set; }
        /// <summary>
        /// Registrators whose first-login callback has already been started. A name is added before
        /// its callback runs, so a registrator registered under several login types runs its
        /// first-login callback only once, even if that run fails or throws. Only ResetFirstLogin
        /// empties it.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> firstLoginExecutedRegistrators = new ConcurrentDictionary<string, bool>();
        /// <summary>
        /// Handler bags keyed by single LoginType values. A ConcurrentBag keeps no insertion order,
        /// so handlers with equal Priority run in no fixed order.
        /// </summary>
        private ConcurrentDictionary<LoginType, ConcurrentBag<Handler>> registeredHandlers = new ConcurrentDictionary<LoginType, ConcurrentBag<Handler>>();
        /// <summary>
        /// True until Handle starts the first-login pass; ResetFirstLogin sets it again.
        /// </summary>
        private bool firstLogin = true;

        private readonly ILogger logger;
        private readonly IAcmpService acmpService;
        private readonly ICachingSettingsService settingsService;
        private readonly GetCommandVersionService getCommandVersionService;

        public LoginCachingService(ILogger logger, IAcmpService acmpService, ICachingSettingsService settingsService, GetCommandVersionService getCommandVersionService)
        {
            this.logger = logger;
            this.settingsService = settingsService;
            this.acmpService = acmpService;

            // ensure registry is existing
            foreach (var type in EnumHelper.GetValues<LoginType>().OrderBy(t => t))
                if (!this.registeredHandlers.ContainsKey(type))
                    this.registeredHandlers[type] = new ConcurrentBag<Handler>();

            // The loop above pre-creates an empty bag for each value EnumHelper.GetValues yields,
            // so Register's indexer read finds a bag for those values instead of a missing key.
            this.getCommandVersionService = getCommandVersionService;
        }

        #region Public methods
        /// <summary>
        /// Adds one Handler per flag in loginType. Each handler wraps the same refreshItems,
        /// onUpdate and onFirstLogin in closures that call Update&lt;T&gt; or FirstLogin&lt;T&gt;
        /// with this dataVersionKey, and nothing runs until Handle invokes them. Lower priority
        /// values run first, and the default uint.MaxValue sorts last. Registering the same
        /// registrator name again adds another handler rather than replacing the first.
        /// </summary>
        public void Register<T>(string registrator, Func<System.Threading.CancellationToken, Task<(ErrorCode, T)>> refreshItems, Func<T, Task> onUpdate, Action<T> onFirstLogin, LoginType loginType, Guid? dataVersionKey = null, uint priority = uint.MaxValue) where T : class
        {
            using (this.logger.TrackMethod())
            {
                // support multiple login types. call register multiple times for each existing type
                foreach (var loginTypeHandler in loginType.GetFlags())
                {
                    logger.LogInformation($"Registering {nameof(LoginCachingService)} for LoginType '{loginTypeHandler}', Registrator '{registrator}', Priority '{priority}'");
                    var handler = new Handler(
                        registrator,
                        onUpdate: async cancellationToken => await Update(refreshItems, onUpdate, dataVersionKey, cancellationToken).ConfigureAwait(false),
                        onFirstLogin: async cancellationToken => await FirstLogin(refreshItems, onUpdate, onFirstLogin, dataVersionKey, cancellationToken).ConfigureAwait(false),
                        priority: priority
                    );
                    // Handlers are only ever added to the bag; nothing in this class removes them.
                    this.registeredHandlers[loginTypeHandler].Add(handler);
                }
            }
        }

        /// <summary>
        /// Runs the first-login pass: bags in ascending LoginType order, handlers in ascending
        /// Priority within each bag, each registrator at most once. A handler that returns an error
        /// ends the pass at once with that code, which skips later handlers and the server info
        /// request. A handler that throws is logged and the pass continues.
        /// </summary>
        private async Task<ErrorCode> FirstLogin(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            using (this.logger.TrackMethod())
            {
                // Executes the first login handler of every registrator once, ordered by login type and priority
                foreach (var loginType in this.registeredHandlers.OrderBy(x => x.Key))
                {
                    var handlers = loginType.Value.OrderBy(h => h.Priority);
                    foreach (var handler in handlers)
                    {
                        ErrorCode handlerResult = ErrorCode.Unspecified;
                        try
                        {
                            // TryAdd succeeds only for a name not yet seen and marks it before the
                            // callback runs. Example: registrator "A", registered for two login
                            // types, runs only under the lower-valued type.
                            if (this.firstLoginExecutedRegistrators.TryAdd(handler.Registrator, true))
                            {
                                handlerResult = await handler.OnFirstLogin(cancellationToken).ConfigureAwait(false);
                                this.logger.LogInformation($"Executed {nameof(FirstLogin)} LoginType '{loginType.Key}' for Registrator '{handler.Registrator}', ErrorCode: {handlerResult}");
                                if (handlerResult.IsError)
                                    return handlerResult;
                            }
                        }
                        catch (Exception e)
                        {
                            this.logger.LogException(e, $"Error executing {nameof(FirstLogin)} LoginType '{loginType.Key}' for Registrator '{handler.Registrator}'");
                        }
                    }
                }

                // always get ACMP-Server Info
                try
                {
                    // getCommandVersionService is invoked to obtain the command lookup. A server
                    // without GetACMPServerInfo version 1 is not an error: AcmpServerInfo becomes
                    // null and the pass still returns Ok.
                    if (this.getCommandVersionService().ContainsCommands((AcmpCommands.GetACMPServerInfo, 1)))
                    {
                        var acmpServerInfo = await this.acmpService.PublishAsync<TGetACMPServerInfoResponse_V1>(new TGetACMPServerInfoRequest_V1(), cancellationToken).ConfigureAwait(false);
                        if (acmpServerInfo.IsValidResponse)
                        {
                            var acmpServerInfo_v1 = new AcmpServerInfo(acmpServerInfo.Response);
                            this.AcmpServerInfo = acmpServerInfo_v1;
                        }
                        else
                        {
                            this.logger.LogError("Failed to get ACMP-Server infos");
                            this.AcmpServerInfo = null;
                            // An invalid reply, or an exception in this block, makes the whole
                            // pass return MissingMandatoryCommands, even though every handler has
                            // already run.
                            return AppErrorCode.MissingMandatoryCommands;
                        }
                    }
                    else
                    {
                        this.logger.LogWarning("ACMP-Server does not support version check");
                        this.AcmpServerInfo = null;
                    }
                }
                catch (Exception e)
                {
                    this.logger.LogException(e, "Failed to get ACMP-Server infos");
                    this.AcmpServerInfo = null;
                    return AppErrorCode.MissingMandatoryCommands;
                }
                return ErrorCode.Ok;
            }
        }
        #endregion Public methods

        #region Private methods
        /// <summary>
        /// Used as a handler's first-login callback. Without a dataVersionKey, a saved item is
        /// passed straight to onFirstLogin with no server call, and onUpdate is not invoked. With a
        /// dataVersionKey, or with nothing saved, it defers to Update&lt;T&gt;, which checks the
        /// version or refreshes and then calls onUpdate instead.
        /// </summary>
        private async Task<ErrorCode> FirstLogin<T>(Func<System.Threading.CancellationToken, Task<(ErrorCode, T)>> refreshItems, Func<T, Task> onUpdate, Action<T> onFirstLogin, Guid? dataVersionKey = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) where T : class
        {
            var genericTypeName = GenericHelper.GetNameWithArgs<T>();
            var baseLogMessage = $"[{nameof(FirstLogin)}][Type: {genericTypeName}]";
            this.logger.LogInformation($"{baseLogMessage} Getting saved Items");

            var cachedItem = this.settingsService.Get<T>(dataVersionKey.HasValue);
            if (!dataVersionKey.HasValue && cachedItem != null)
            {
                this.logger.LogInformation($"{baseLogMessage} Found saved items, calling 'onFirstLogin'");
                onFirstLogin(cachedItem.Item);
                return ErrorCode.Ok;
            }
            else
            {
                // no saved items found. call Update instead to get fresh data and save
                this.logger.LogInformation($"{baseLogMessage} No saved items, updating");
                return await this.Update(refreshItems, onUpdate, dataVersionKey, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Decides whether refreshItems must be called, saves the resulting cache entry and passes
        /// the items to onUpdate. A refresh happens when no dataVersionKey is set, when the server
        /// lacks GetDataVersions version 1, when no entry exists at the null check below, or when
        /// the server's version differs from the saved one. A failed version lookup or a failed
        /// refreshItems returns that error before any save or onUpdate call; otherwise the result
        /// is Ok.
        /// </summary>
        private async Task<ErrorCode> Update<T>(Func<System.Threading.CancellationToken, Task<(ErrorCode, T)>> refreshItems, Func<T, Task> onUpdate, Guid? dataVersionKey = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) where T : class
        {
            var genericTypeName = GenericHelper.GetNameWithArgs<T>();
            var baseLogMessage = $"[{nameof(Update)}][Type: {genericTypeName}]";
            var needToRefresh = false;

            var savedItem = this.settingsService.Get<T>(dataVersionKey.HasValue);
            this.logger.LogInformation($"{baseLogMessage} Start checks for update");
            if (dataVersionKey.HasValue)
            {
                // check for latest dataversion
                if (this.getCommandVersionService().ContainsCommands((AcmpCommands.GetDataVersions, 1)))
                {
                    this.logger.LogInformation($"{baseLogMessage} 'dataVersionKey' is set");

                    // With nothing saved, an entry holding only the key is created. Whether
                    // refreshItems then runs depends only on the version comparison below.
                    if (savedItem == null)
                    {
                        this.logger.LogInformation($"{baseLogMessage} savedItem was not set");
                        savedItem = new LoginCacheDataVersionItem<T>()
                        {
                            DataVersionKey = dataVersionKey.Value
                        };
                    }
                    else
                    {
                        // An entry saved without a data version is converted, keeping its item, so
                        // the cast below cannot fail.
                        if (!(savedItem is LoginCacheDataVersionItem<T>))
                        {
                            this.logger.LogInformation($"{baseLogMessage} savedItem was not valid LoginCacheDataVersionItem, recreating");
                            savedItem = new LoginCacheDataVersionItem<T>
                            {
                                Item = savedItem.Item,
                                DataVersionKey = dataVersionKey.Value
                            };
                        }

                        this.logger.LogInformation($"{baseLogMessage} Setting dataVersionItem from savedItem");
                    }

                    var dataVersionItem = (LoginCacheDataVersionItem<T>)savedItem;

                    // An entry with an unset key receives dataVersionKey. A key that is already
                    // set is kept as it is.
                    if (dataVersionItem.DataVersionKey == default(Guid))
                    {
                        this.logger.LogInformation($"{baseLogMessage} Setting {nameof(LoginCacheDataVersionItem<T>.DataVersionKey)} to '{dataVersionKey.Value}'");
                        dataVersionItem.DataVersionKey = dataVersionKey.Value;
                    }

                    var newDataVersion = await this.GetDataVersion(dataVersionKey.Value).ConfigureAwait(false);

                    if (newDataVersion.ErrorCode.IsSuccessful)
                    {
                        this.logger.LogInformation($"{baseLogMessage} Got new Data Version for key '{dataVersionKey.Value}'");
                        // Example: a saved version G1 and a server version G1 mean no refresh, so
                        // the cached item is reused. A server version G2 triggers refreshItems,
                        // and the entry is saved with G2. The new version is written onto the
                        // entry before refreshItems runs, but the entry is saved only if that
                        // refresh succeeds.
                        needToRefresh = dataVersionItem.DataVersion != newDataVersion.dataVersion;
                        dataVersionItem.DataVersion = newDataVersion.dataVersion;
                    }
                    else
                    {
                        this.logger.LogWarning($"{baseLogMessage} Failed to get Data Version for key '{dataVersionKey.Value}', ErrorCode: '{newDataVersion.ErrorCode.Value}'");
                        // The caller receives the server's or the app-side error code, and nothing
                        // is saved.
                        return newDataVersion.ErrorCode;
                    }
                }
                else
                {
                    // The server lacks the version command, so a refresh always happens. savedItem
                    // stays as loaded, so a missing entry becomes a plain LoginCacheItem below.
                    needToRefresh = true;
                    this.logger.LogWarning($"{baseLogMessage} ACMP is not supporting the DataVersion-Command! Data will always be requested from ACMP.");
                }
            }
            else
            {
                this.logger.LogInformation($"{baseLogMessage} No 'dataVersionKey' set or command 'GetDataVersions' is not available. Fallback to needing update");
                needToRefresh = true;
            }

            // Null here only when no data-version entry was built, that is, without a
            // dataVersionKey or without server support. The new plain entry forces a refresh.
            if (savedItem == null)
            {
                this.logger.LogInformation($"{baseLogMessage} 'savedItem' is not set. Creating new LoginCacheItem");
                savedItem = new LoginCacheItem<T>();
                needToRefresh = true;
            }

            T items = default(T);
            if (needToRefresh)
            {
                this.logger.LogInformation($"{baseLogMessage} Requiring item refresh. Calling refreshItems");
                var refreshedItems = await refreshItems(cancellationToken).ConfigureAwait(false);
                if (refreshedItems.Item1.IsSuccessful)
                {
                    this.logger.LogInformation($"{baseLogMessage} 'refreshItems' was successfull");
                    items = refreshedItems.Item2;
                    // Whenever refreshItems reports success, its value replaces the cached one,
                    // even if that value is null.
                    savedItem.Item = items;
                }
                else
                {
                    this.logger.LogWarning($"{baseLogMessage} '{nameof(refreshItems)}' failed, ErrorCode: '{refreshedItems.Item1.Value}'");
                    return refreshedItems.Item1;
                }
            }
            else
            {
                this.logger.LogInformation($"{baseLogMessage} Items are up to date. Returning Cached Items");
                items = savedItem.Item;
            }

            // Saved on both paths. On the cached path this stores a key filled in above or an
            // entry converted above.
            this.settingsService.Save(savedItem);

            this.logger.LogInformation($"{baseLogMessage} Calling 'onUpdate'");
            // onUpdate runs after the save and receives either the refreshed or the cached items.
            // An exception from it reaches Handle or the first-login pass, which log it and go on
            // with the next handler.
            await onUpdate(items).ConfigureAwait(false);

            return ErrorCode.Ok;
        }

        /// <summary>
        /// Asks the server for the version of one key and reads the first entry of the reply. The
        /// error code is the server's own code for a valid reply and the app-side code otherwise.
        /// Guid.Empty is returned with any unsuccessful code.
        /// </summary>
        private async Task<(ErrorCode ErrorCode, Guid dataVersion)> GetDataVersion(Guid dataVersionKey)
        {
            var request = new TGetDataVersionsRequest_V1()
            {
                Keys = new[] { (AcmpGuid)dataVersionKey }.ToList(),
            };

            var response = await this.acmpService.PublishAsync<TGetDataVersionsResponse_V1>(request).ConfigureAwait(false);

            ErrorCode errorCode = response.IsValidResponse ? response.Response.AcmpErrorCode : response.AppErrorCode;
            return (errorCode, errorCode.IsSuccessful ? (Guid)response.Response.DataVersions[0].Version : Guid.Empty);
        }

        /// <summary>
        /// Entry point for each login. The first call after construction or after ResetFirstLogin
        /// runs the first-login pass over every login type and ignores loginType. Later calls run
        /// only the OnUpdate callbacks registered for loginType, lowest Priority first. They stop
        /// at the first returned error, while a thrown exception is logged and the loop continues.
        /// A login type with no handlers yields Ok.
        /// </summary>
        public async Task<ErrorCode> Handle(LoginType loginType, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            if (this.firstLogin)
            {
                // Cleared before the pass runs, so the next call takes the update path even if
                // this pass returns an error.
                this.firstLogin = false;
                var errorCode = await this.FirstLogin(cancellationToken).ConfigureAwait(false);
                if (errorCode.IsError)
                    return errorCode;
            }
            else
            {
                if (this.registeredHandlers.TryGetValue(loginType, out var handlers))
                {
                    var prioritizedHandlers = handlers.OrderBy(h => h.Priority);
                    foreach (var handler in prioritizedHandlers)
                    {
                        ErrorCode handlerResult = ErrorCode.Unspecified;
                        try
                        {
                            handlerResult = await handler.OnUpdate(cancellationToken).ConfigureAwait(false);
                            this.logger.LogInformation($"Executed Handle-OnUpdate for Registrator '{handler.Registrator}', ErrorCode: {handlerResult}");
                            if (handlerResult.IsError)
                                return handlerResult;
                        }
                        catch (Exception e)
                        {
                            this.logger.LogException(e, $"Error executing Handle-OnUpdate for Registrator '{handler.Registrator}'");
                        }
                    }
                }
            }

            return ErrorCode.Ok;
        }

        public void ClearCachedItems()
        {
            // Only empties the settings store. The first-login flag and the registrator set are
            // left untouched.
            this.settingsService.Clear();
        }

        /// <summary>
        /// Resets the first login call flag, so that <see cref="Handle(LoginType, System.Threading.CancellationToken)"/> runs <see cref="FirstLogin(System.Threading.CancellationToken)"/> again
        /// <para>
        /// Can be used, when e.g. the user changes its user, to auto call <see cref="FirstLogin(System.Threading.CancellationToken)"/>
        /// </para>
        /// </summary>
        public void ResetFirstLogin()
        {
            this.firstLogin = true;
            this.firstLoginExecutedRegistrators.Clear();
        }
        #endregion Private methods

        /// <summary>
        /// Pairs a registrator name and a priority with the two closures built in Register. Each
        /// closure returns the ErrorCode of FirstLogin&lt;T&gt; or Update&lt;T&gt;.
        /// </summary>
        private class Handler
        {
            public string Registrator { get; }
            public uint Priority { get; }
            public Func<System.Threading.CancellationToken, Task<ErrorCode>> OnUpdate { get; }
            public Func<System.Threading.CancellationToken, Task<ErrorCode>> OnFirstLogin { get; }

            public Handler(string registrator, Func<System.Threading.CancellationToken, Task<ErrorCode>> onUpdate, Func<System.Threading.CancellationToken, Task<ErrorCode>> onFirstLogin, uint priority = uint.MaxValue)
            {
                this.Registrator = registrator;
                this.Priority = priority;
                this.OnUpdate = onUpdate;
                this.OnFirstLogin = onFirstLogin;
            }
        }
    }
}
