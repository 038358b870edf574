/*
 * Provides text search for one item type by loading every item from the items data store
 * registered under the given version; InternalSearch does not read the criteria.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class DataStoreTextSearchHandler<TInfo> : TextSearchHandler<TInfo, TextSearchCriteria>
        where TInfo : AcmpData
    {
        private readonly int version;
        private readonly IDataStoreProvider dataStoreProvider;

        public DataStoreTextSearchHandler(IDataStoreProvider dataStoreProvider, ILogger logger, int version) : base(logger)
        {
            this.dataStoreProvider = dataStoreProvider;
            this.version = version;
        }

        protected override async Task<(ErrorCode, IEnumerable<TInfo>)> InternalSearch(TextSearchCriteria searchCriteria)
        {
            // The store is resolved on each search, so it reflects the provider's registration at
            // that moment; a missing registration throws from GetDataStore.
            var infoDataStore = dataStoreProvider.GetDataStore<TInfo, IItemsDataStore<TInfo>>(version)!;

            return await infoDataStore.GetItems().ConfigureAwait(false);
        }
    }
}
