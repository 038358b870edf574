/*
 * Lists the asset links of one asset for the text-search framework. InternalSearch sends an
 * asset-link list request carrying the criteria's AssetId through the service's generic
 * GetItemsAsync. It converts each returned link to an AssetLink by explicit cast. The criteria's
 * Text is not part of the request.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using PublicApiMessages = Garmedor.Acmp.PublicApi.Messages;
using PublicApiData = Garmedor.Acmp.PublicApi.Data;

namespace Garmedor.Acmp.App.Libs.Services.Assets
{
    public class LinkedAssetSearchHandler : TextSearchHandler<AssetLinkInfo, TicketAssetSearchCriteria>
    {
        private readonly IAcmpService acmpService;

        public LinkedAssetSearchHandler(ILogger logger, IAcmpService acmpService) : base(logger)
        {
            this.acmpService = acmpService;
        }

        protected override async Task<(ErrorCode, IEnumerable<AssetLinkInfo>)> InternalSearch(TicketAssetSearchCriteria searchCriteria)
        {
            (var errorCode, var results) = await acmpService.GetItemsAsync<PublicApiMessages.TGetAssetLinkListOfAssetResponse_V1, AssetLink>(new PublicApiMessages.TGetAssetLinkListOfAssetRequest_V1
            {
                AssetId = searchCriteria.AssetId
            }, response =>
            {
                var result = new List<AssetLink>();
                foreach (var assetLink in response.AssetLinks)
                {
                    // An explicit conversion from the public API type; a null AssetLinks list
                    // would make this loop throw.
                    var acmpLink = (AssetLink)assetLink;
                    result.Add(acmpLink);
                }

                // The converter itself always reports Ok; the error code returned to the caller
                // comes from GetItemsAsync.
                return Task.FromResult((ErrorCode.Ok, result.AsEnumerable()));
            }, Logger).ConfigureAwait(false);

            return (errorCode, results);
        }
    }
}
