/*
 * Base for search handlers that fetch AcmpData items through IAcmpService. Subclasses implement
 * Search. The protected SearchAsync helper takes a public API request and a callback that turns
 * the typed response into items. It records the criteria in LastExecutedSearch and then hands the
 * request and callback to the service.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public abstract class SearchHandler<TInfo, TSearchCriteria> : ISearchHandler<TInfo, TSearchCriteria> where TInfo : AcmpData where TSearchCriteria : Models.Search.SearchCriteria
    {
        private readonly IAcmpService acmpService;

        public abstract Task<(ErrorCode, IEnumerable<TInfo>)> Search(TSearchCriteria searchCriteria);
        

        protected ILogger Logger { get; }

        public TSearchCriteria LastExecutedSearch { get; set; }

        public SearchHandler(ILogger logger, IAcmpService acmpService)
        {
            Logger = logger;
            this.acmpService = acmpService;
        }

        protected async Task<(ErrorCode, IEnumerable<TInfo>)> SearchAsync<TItemResponse>(TSearchCriteria criteria, PublicApiRequest request, Func<TItemResponse, Task<(ErrorCode, IEnumerable<TInfo>)>> onGetItems) where TItemResponse : PublicApiResponse, new()
        {
            using (Logger.TrackMethod(LogEntryLevel.Message))
            {
                // This is set before the request runs, so it holds these criteria even when the
                // call returns an error or throws.
                LastExecutedSearch = criteria;
                return await acmpService.GetItemsAsync(request, onGetItems, Logger).ConfigureAwait(false);
            }
        }

    }
}
