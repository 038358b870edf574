/*
 * Provides tickets prefilled from a template and the list of ticket templates. GetItem asks the
 * service for a ticket built from a template id. In its callback it fetches the attachments, loads
 * the helpdesk settings, rewrites the embedded image syntax in the HTML description, and resolves
 * the category, impact, state, resolution and priority ids to the settings' objects. GetItems goes
 * through a list cache whose mapping is set up once in the constructor.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
  using Garmedor.Acmp.App.Interfaces;
  using Garmedor.Acmp.App.Libs.Extensions;
  using Garmedor.Acmp.App.Libs.Interfaces;
  using Garmedor.Acmp.App.Libs.Models.Search;
  using Garmedor.Acmp.Data;
  using Garmedor.Acmp.PublicApi.Messages;
  using Garmedor.Logging;

  using static System.Threading.Tasks.Task;
  using static System.Linq.Enumerable;

  using System;
  using System.Collections.Generic;
  using System.Threading.Tasks;

  /// <summary>
  /// The ticket template data store.
  /// </summary>
  public class TicketTemplateDataStore : IDataStore, IItemDataStore<Ticket>, IItemsDataStore<TicketTemplate>
  {
    /// <summary>
    /// The acmp service.
    /// </summary>
    private readonly IAcmpService acmpService;

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger logger;

    /// <summary>
    /// Source of the category, impact, state, resolution and priority lists that GetItem matches
    /// ids against.
    /// </summary>
    private readonly IHelpdeskSettings helpdeskSettings;

    /// <summary>
    /// Used by GetItem to fetch the attachments that drive the embedded image rewrite.
    /// </summary>
    private readonly TicketAttachmentSearchHandler ticketAttachmentSearchHandler;

    /// <summary>
    /// Created in the constructor, and GetItems reads templates only through it.
    /// </summary>
    private readonly IDataStoreListCacheService<TGetTicketTemplateListResponse_V1, IEnumerable<TicketTemplate>> listCache;

    /// <summary>
    /// Initializes a new instance of the <see cref="TicketTemplateDataStore"/> class.
    /// </summary>
    /// <param name="acmpService">
    /// The acmp service.
    /// </param>
    /// <param name="logger">
    /// The logger.
    /// </param>
    public TicketTemplateDataStore(IAcmpService acmpService,
                                   ILogger logger,
                                   IHelpdeskSettings helpdeskSettings,
                                   TicketAttachmentSearchHandler ticketAttachmentSearchHandler,
                                   IDataStoreCacheFactory dataStoreCacheFactory)
    {
      this.acmpService = acmpService;
      this.logger = logger;
      this.helpdeskSettings = helpdeskSettings;
      this.ticketAttachmentSearchHandler = ticketAttachmentSearchHandler;

      // The mapping casts each TemplateList entry to TicketTemplate and wraps the sequence in a
      // completed task, and it is built once per store instance.
      listCache = dataStoreCacheFactory.Create<TGetTicketTemplateListResponse_V1, TicketTemplate>(response => FromResult(response.TemplateList.Select(x=>(TicketTemplate)x)));
    }

    /// <summary>
    /// The get item.
    /// </summary>
    /// <param name="id">
    /// The id.
    /// </param>
    /// <returns>
    /// The item, or empty <br />
    /// <see cref="System.Threading.Tasks.Task"/>.
    /// </returns>
    public async Task<(ErrorCode, Ticket)> GetItem(Guid id)
    {
      // The template id serves both as TemplateId in the request and as the id passed along to
      // GetItemAsync, and the callback turns the response into the Ticket or null.
      using (logger.TrackMethod())
        return await acmpService.GetItemAsync<TGetTicketFromTemplateResponse_V1, Ticket>(new TGetTicketFromTemplateRequest_V1
        {
          TemplateId = id
        }, id, logger,
                                              async (c, response) =>
                                              {
                                                // Enrichment runs only on a successful service error
                                                // code; otherwise the callback makes no further
                                                // calls.
                                                if (response.AcmpErrorCode.IsSuccessful)
                                                {
                                                  // The attachment search is keyed by the template id,
                                                  // the same id sent as TemplateId.
                                                  var attachments = await
                                                                      ticketAttachmentSearchHandler.Search(new TicketAttachmentSearchCriteria {TicketId = id})
                                                                                                   .ConfigureAwait(false);

                                                  // The lookups below read their ids from
                                                  // response.Ticket, not from this cast result.
                                                  var result = (Ticket) response.Ticket;

                                                  // Load helpdesk settings from cache to get i.e. categories
                                                  await helpdeskSettings.LoadAsync().ConfigureAwait(false);

                                                  // When the attachment search fails, HtmlDescription
                                                  // keeps the service's syntax unchanged, and the
                                                  // ticket is still returned.
                                                  if (attachments.Item1.IsSuccessful)
                                                  {
                                                    result.HtmlDescription =
                                                      HdEmbeddedImageHelper.ReplaceAcmpSyntaxWithAppSyntax(logger, result.HtmlDescription, attachments.Item2);
                                                  }

                                                  // Each of these lookups is skipped for a null id,
                                                  // leaving the property as the cast set it, while a
                                                  // non-null id without a match sets it to null
                                                  // through FirstOrDefault.
                                                  if (!response.Ticket.CategoryId.IsNull)
                                                  {
                                                    result.Category = helpdeskSettings.Categories.FirstOrDefault(x => x.Id.Equals(response.Ticket.CategoryId));
                                                  }

                                                  if (!response.Ticket.ImpactId.IsNull)
                                                  {
                                                    result.Impact = helpdeskSettings.Impacts.FirstOrDefault(x => x.Id.Equals(response.Ticket.ImpactId));
                                                  }

                                                  if (!response.Ticket.StateId.IsNull)
                                                  {
                                                    result.State = helpdeskSettings.States.FirstOrDefault(x => x.Id.Equals(response.Ticket.StateId));
                                                  }
                                                  
                                                  // "NO_RESOLUTION" maps to the NoResolution entry.
                                                  // Any other non-empty value is parsed as a Guid, and
                                                  // Guid.Parse throws if it is not one. An empty value
                                                  // or unknown Guid falls back to the resolution
                                                  // flagged as default, or null if none is.
                                                  result.Resolution = string.IsNullOrEmpty(response.Ticket.ResolutionId)
                                                    ? helpdeskSettings.Resolutions.FirstOrDefault(x => x.IsDefaultResolution)
                                                    : response.Ticket.ResolutionId.Equals("NO_RESOLUTION")
                                                    ? TicketResolution.NoResolution
                                                    : helpdeskSettings
                                                      .Resolutions
                                                      .FirstOrDefault(x => x.Id.Equals(Guid.Parse(response.Ticket.ResolutionId))) ?? helpdeskSettings
                                                      .Resolutions
                                                      .FirstOrDefault(x => x.IsDefaultResolution);
                                                  

                                                  // Unlike the lookups above, priority has no null-id
                                                  // check, so on success the property is always
                                                  // overwritten, with null when no priority matches.
                                                  result.Priority = helpdeskSettings.Priorities.FirstOrDefault(x => x.Id.Equals(response.Ticket.PriorityId));

                                                  return result;
                                                }

                                                // A failed response yields a null ticket from the
                                                // callback.
                                                return null;
                                              }).ConfigureAwait(false);
    }

    /// <summary>
    /// The get items.
    /// </summary>
    /// <returns>
    /// An enumeration of items <br />
    /// <see cref="T:System.Threading.Tasks.Task"/>.
    /// </returns>
    public async Task<(ErrorCode, IEnumerable<TicketTemplate>)> GetItems()
    {
      // Every call passes a new, empty TGetTicketTemplateListRequest_V1 to the cache, which yields
      // the error code together with the mapped template list.
      return await listCache.GetCachedResult(new TGetTicketTemplateListRequest_V1()).ConfigureAwait(false);
    }
  }
}
