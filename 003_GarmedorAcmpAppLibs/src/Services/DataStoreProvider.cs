/*
 * Keeps two in-memory registries: data stores by item type and version, and search handler
 * factories by item type, search criteria type and version. Registration fills nested dictionaries
 * and creates each level on first use. Lookups walk the same levels and throw
 * InvalidOperationException with a message for the first level that is missing. Each lookup also
 * logs the caller's method name and file, which the compiler fills in through the caller-info
 * attributes.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class DataStoreProvider : IDataStoreAndSearchProvider
    {
        private readonly ILogger logger;

        /// <summary>
        /// Maps item type to version to store; the same store instance is returned for every
        /// matching lookup.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<int, IDataStore>> dataStores
            = new Dictionary<Type, Dictionary<int, IDataStore>>();
        /// <summary>
        /// Maps item type to criteria type to version to a factory; the factory is stored, not a
        /// handler.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<Type, Dictionary<int, Func<ISearchHandler>>>> searchHandlers
            = new Dictionary<Type, Dictionary<Type, Dictionary<int, Func<ISearchHandler>>>>();

        public DataStoreProvider(ILogger logger)
        {
            this.logger = logger;
        }

        public void Register<TInfo>(IDataStore dataStore, int version)
            where TInfo : AcmpData
        {
            if (dataStores.TryGetValue(typeof(TInfo), out var versions) == false)
            {
                versions = new Dictionary<int, IDataStore>();
                dataStores.Add(typeof(TInfo), versions);
            }

            // Because this uses indexer assignment, a second registration for the same type and
            // version replaces the first instead of throwing.
            versions[version] = dataStore;
        }

        public void RegisterSearchHandler<TInfo, TSearchCriteria>(Func<ISearchHandler<TInfo, TSearchCriteria>> handler, int version = 0)
            where TInfo : AcmpData
            where TSearchCriteria : Models.Search.SearchCriteria
        {
            if (searchHandlers.TryGetValue(typeof(TInfo), out var front) == false)
            {
                front = new Dictionary<Type, Dictionary<int, Func<ISearchHandler>>>();
                searchHandlers.Add(typeof(TInfo), front);
            }

            if (front.TryGetValue(typeof(TSearchCriteria), out var versions) == false)
            {
                versions = new Dictionary<int, Func<ISearchHandler>>();
                front.Add(typeof(TSearchCriteria), versions);
            }

            // The typed factory fits the untyped slot through delegate return-type covariance, so
            // the typed handler interface must convert to ISearchHandler by reference.
            versions[version] = handler;
        }

        public ISearchHandler<TInfo, TSearchCriteria> GetSearchHandler<TInfo, TSearchCriteria>([CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]")
            where TInfo : AcmpData
            where TSearchCriteria : Models.Search.SearchCriteria
        {
            // Overloads without a version use 0, which is the same default that
            // RegisterSearchHandler uses.
            return GetSearchHandler<TInfo, TSearchCriteria>(0, method, file);
        }

        public ISearchHandler<TInfo, TSearchCriteria> GetSearchHandler<TInfo, TSearchCriteria>(int version, [CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]")
            where TInfo : AcmpData
            where TSearchCriteria : Models.Search.SearchCriteria
        {
            logger.LogInformation($"SearchHandler requested with type '{typeof(TInfo).FullName}' and version '{version}' with SearchCriteria '{typeof(TSearchCriteria).FullName}' from method '{method}' in file '{ LoggerBase.GetRelevantPathInfo(file) }'");

            // Each missing level throws its own message, checked in this order: item type,
            // criteria type, then version.
            if (searchHandlers.TryGetValue(typeof(TInfo), out var temp))
            {
                if (temp.TryGetValue(typeof(TSearchCriteria), out var points))
                {
                    if (points.TryGetValue(version, out var point))
                    {
                        // The factory runs on every lookup, so whether callers share a handler
                        // depends on what the registered factory returns.
                        var result = point();
                        // The runtime type is checked before the cast so that a mismatch throws
                        // InvalidOperationException naming the expected interface, rather than an
                        // InvalidCastException.
                        if (typeof(ISearchHandler<TInfo, TSearchCriteria>).IsAssignableFrom(result.GetType()))
                        {
                            return (ISearchHandler<TInfo, TSearchCriteria>)result;
                        }
                        throw new InvalidOperationException("DataStore does not implement " + typeof(ISearchHandler<TInfo, TSearchCriteria>).FullName);
                    }
                    else
                    {
                        throw new InvalidOperationException("Version not found");
                    }
                }
                else
                {
                    throw new InvalidOperationException("Criteria '" + typeof(TSearchCriteria).FullName + "' a not registered");
                }
            }
            else
            {
                throw new InvalidOperationException("No DataStore was registered by that Info Type");
            }
        }

        public TInterface GetDataStore<T, TInterface>([CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]")
        {
            // Register has no default version, so this lookup only finds stores that were
            // registered explicitly with version 0.
            return GetDataStore<T, TInterface>(0, method, file);
        }

        public TInterface GetDataStore<T, TInterface>(int version, [CallerMemberName] string method = "[CallerMemberName]", [CallerFilePath] string file = "[CallerFilePath]")
        {
            logger.LogInformation($"DataStore requested with type '{typeof(T).FullName}' and version '{version}' with interface '{typeof(TInterface).FullName}' from method '{method}' in file '{LoggerBase.GetRelevantPathInfo(file)}'");

            if (dataStores.TryGetValue(typeof(T), out var temp))
            {
                if (temp.TryGetValue(version, out var point))
                {
                    // Stores are registered as IDataStore, so the requested interface is checked
                    // on the stored instance. For example, asking for IItemsDataStore<T> on a
                    // store that does not implement it throws.
                    if (typeof(TInterface).IsAssignableFrom(point.GetType()))
                    {
                        return (TInterface)point;
                    }
                    throw new InvalidOperationException("DataStore does not implement " + typeof(TInterface).FullName);
                }
                else
                {
                    throw new InvalidOperationException("Version not found");
                }
            }
            else
            {
                throw new InvalidOperationException("No DataStore was registered by that Info Type");
            }
        }
    }
}
