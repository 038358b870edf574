namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
  using Garmedor.Acmp.App.Interfaces;
  using Garmedor.Acmp.App.Libs.Extensions;
  using Garmedor.Acmp.App.Libs.Interfaces;
  using Garmedor.Acmp.Data;
  using Garmedor.Acmp.PublicApi.Data;
  using Garmedor.Acmp.PublicApi.Messages;
  using Garmedor.Logging;

  using static System.Threading.Tasks.Task;
  using static System.Linq.Enumerable;

  using System;
  using System.Threading.Tasks;

  /// <summary>
  /// The ticket working time data store.
  /// </summary>
  public class TicketWorkingTimeDataStore : IDataStore, IDeleteableDataStore<TicketWorkingTimeWrapper>, ISaveableDataStore<TicketWorkingTimeWrapper>, IItemDataStore<TicketWorkingTime>
  {
    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger logger;

    /// <summary>
    /// The acmp service.
    /// </summary>
    private readonly IAcmpService acmpService;

    /// <summary>
    /// Initializes a new instance of the <see cref="TicketWorkingTimeDataStore"/> class.
    /// </summary>
    /// <param name="logger">
    /// The logger.
    /// </param>
    /// <param name="acmpService">
    /// The acmp service.
    /// </param>
    public TicketWorkingTimeDataStore(ILogger logger, IAcmpService acmpService)
    {
      this.logger = logger;
      this.acmpService = acmpService;
    }

    /// <summary>
    /// The save items.
    /// </summary>
    /// <param name="items">
    /// The items.
    /// </param>
    /// <returns>
    /// The error code <br />
    /// <see cref="Task"/>.
    /// </returns>
    public async Task<ErrorCode> SaveItems(params TicketWorkingTimeWrapper[] items)
    {
      // Only the first wrapper's working time and ticket id go into the request; an empty array
      // throws IndexOutOfRangeException before any call is made. All items are still passed on to
      // SaveItemsAsync.
      using (logger.TrackMethod())
        return await acmpService.SaveItemsAsync<TSaveTicketWorkingTimeResponse_V1, TicketWorkingTimeWrapper>(new TSaveTicketWorkingTimeRequest_V1 { WorkingTime = (TTicketWorkingTime_V1)items[0].WorkingTime, TicketID = items[0].TicketID }, items, logger).ConfigureAwait(false);
    }

    /// <summary>
    /// The get item.
    /// </summary>
    /// <param name="id">
    /// The id.
    /// </param>
    /// <returns>
    /// The ticket working time <br />
    /// <see cref="Task"/>.
    /// </returns>
    public Task<(ErrorCode, TicketWorkingTime)> GetItem(Guid id)
    {
      // The logging scope ends when the task is returned, not when the request completes, because
      // this method does not await.
      using (logger.TrackMethod())
        return acmpService.GetItemAsync<TGetTicketWorkingTimeResponse_V1, TicketWorkingTime>(new TGetTicketWorkingTimeRequest_V1 { WorkingTimeID = id }, id, logger, (_, response) => FromResult((TicketWorkingTime)response.WorkingTime));
    }

    /// <summary>
    /// The delete items.
    /// </summary>
    /// <param name="items">
    /// The items.
    /// </param>
    /// <returns>
    /// The error code <br />
    /// <see cref="Task"/>.
    /// </returns>
    public async Task<ErrorCode> DeleteItems(params TicketWorkingTimeWrapper[] items)
    {
      // One delete request covers all items, but the ticket id is taken from the first one only,
      // so every wrapper is expected to belong to the same ticket. An empty array throws before
      // the call.
      using (logger.TrackMethod())
        return await acmpService.DeleteItemsAsync<TDeleteTicketWorkingTimeListResponse_V1, TicketWorkingTime>(new TDeleteTicketWorkingTimeListRequest_V1 { TicketID = items[0].TicketID, WorkingTimeIds = items.Select(x => (AcmpGuid)x.WorkingTime.Id).ToList() }, items.Select(x => x.WorkingTime).ToArray(), logger).ConfigureAwait(false);
    }
  }
}
