/*
 * Runs a ticket list query built from optional search criteria and returns ticket infos with their
 * state objects filled in from the helpdesk settings. The query itself and a mapping callback are
 * handed to the base SearchAsync, whose result is returned unchanged.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
  using Garmedor.Acmp.App.Interfaces;
  using Garmedor.Acmp.App.Libs.Interfaces;
  using Garmedor.Acmp.App.Libs.Models.Search;
  using Garmedor.Acmp.Data;
  using Garmedor.Acmp.PublicApi.Data;
  using Garmedor.Acmp.PublicApi.Messages;
  using Garmedor.Logging;

  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;

  public class TicketSearchHandler : SearchHandler<TicketInfo, TicketSearchCriteria>
  {
    private readonly IHelpdeskSettings helpdeskSettings;

    public TicketSearchHandler(ILogger logger, IAcmpService acmpService, IHelpdeskSettings helpdeskSettings) :
      base(logger, acmpService)
    {
      this.helpdeskSettings = helpdeskSettings;
    }

    public override async Task<(ErrorCode, IEnumerable<TicketInfo>)> Search(TicketSearchCriteria searchCriteria)
    {
      // Stays null, so no resolution filter is sent, when the criteria or their ResolutionId are
      // null.
      string resolutionIdFilter = null;

      if (searchCriteria?.ResolutionId != null)
      {
        // The NoResolution entry is sent as the literal "NO_RESOLUTION" marker instead of its id,
        // and any other id goes out as AcmpGuid text.
        resolutionIdFilter = searchCriteria.ResolutionId != TicketResolution.NoResolution.Id
          ? AcmpGuid.ToString(searchCriteria.ResolutionId.Value)
          : "NO_RESOLUTION";
      }

      // The mapping callback below reads helpdeskSettings.States, so the settings are loaded first
      // whenever that list is still null.
      if (helpdeskSettings.States == null)
        await helpdeskSettings.LoadAsync().ConfigureAwait(false);

      var result = await SearchAsync<TGetTicketListResponse_V1>(
        searchCriteria,
        new TGetTicketListRequest_V1
        {
          AssigneeId = searchCriteria?.AssigneeId,
          CategoryId = searchCriteria?.CategoryId,
          ContactId = searchCriteria?.ContactId,
          ImpactId = searchCriteria?.ImpactId,
          PriorityId = searchCriteria?.PriorityId?.ToString(),
          ResolutionId = resolutionIdFilter,
          StateId = searchCriteria?.StateId,
          FilterText = searchCriteria?.FilterText
        },
        response =>
        {
          var items = new List<TicketInfo>();

          foreach (var ticketInfo in response.Tickets)
          {
            var item = (TicketInfo)ticketInfo;

            // A ticket with a null StateId keeps whatever State the cast gave it, while an id with
            // no match in States sets State to null.
            if (!ticketInfo.StateId.IsNull)
            {
              item.State = helpdeskSettings.States.FirstOrDefault(x => x.Id.Equals(ticketInfo.StateId));
            }

            items.Add(item);
          }

          return Task.FromResult((ErrorCode.Ok, items.AsEnumerable()));
        }).ConfigureAwait(false);
      return result;

    }
  }
}
