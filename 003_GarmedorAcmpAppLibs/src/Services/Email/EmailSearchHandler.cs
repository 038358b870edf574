/*
 * Searches emails by free text: the criteria's text becomes the filter of an email monitor list
 * request, which is passed to the base class's SearchAsync together with a mapping that turns the
 * response's email list into Data.Email items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces;

namespace Garmedor.Acmp.App.Libs.Services.Email
{
    public class EmailSearchHandler : SearchHandler<Data.Email, TextSearchCriteria>
    {
        public EmailSearchHandler(ILogger logger, IAcmpService acmpService) : base(logger, acmpService)
        {
        }
        public override Task<(ErrorCode, IEnumerable<Data.Email>)> Search(TextSearchCriteria searchCriteria)
        {
            Logger.LogObject(searchCriteria, "Search criteria");
            // A null criteria object gives a null FilterText instead of throwing.
            var request = new TGetEmailMonitorListRequest_V1
            {
                FilterText = searchCriteria?.Text
            };
            // The mapping always reports ErrorCode.Ok, and because Select is lazy each cast runs
            // only when the results are enumerated.
            return SearchAsync<TGetEmailMonitorListResponse_V1>(searchCriteria, request,
                r => Task.FromResult((ErrorCode.Ok, r.EmailList.Select(e => (Data.Email) e))));
        }
    }
}
