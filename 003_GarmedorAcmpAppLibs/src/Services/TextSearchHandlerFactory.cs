/*
 * Builds DataStoreTextSearchHandler instances that share one logger and one data store provider,
 * so callers only choose the item type and the version.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.Data;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class TextSearchHandlerFactory
    {
        private readonly IDataStoreProvider dataStoreProvider;
        private readonly ILogger logger;

        public TextSearchHandlerFactory(ILogger logger, IDataStoreProvider dataStoreProvider)
        {
            this.dataStoreProvider = dataStoreProvider;
            this.logger = logger;
        }

        /// <summary>
        /// Each call returns a new handler, and the version is passed on unchanged.
        /// </summary>
        public DataStoreTextSearchHandler<TInfo> Create<TInfo>(int version) where TInfo : AcmpData
        {
            return new DataStoreTextSearchHandler<TInfo>(dataStoreProvider, logger, version);
        }
    }
}
