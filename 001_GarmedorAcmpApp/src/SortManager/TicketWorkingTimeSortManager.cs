using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.SortManager
{
    /// <summary>
    /// Manager class sort all <see cref="TicketWorkingTime"/>
    /// </summary>
    /// <remarks>See <see cref="ISortManager{Item}"/>si.</remarks>
    public class TicketWorkingTimeSortManager : ISortManager<TicketWorkingTime>
    {
        /// <summary>
        /// Gets the order methods available through this manager.
        /// </summary>
        public IReadOnlyCollection<SortMethod<TicketWorkingTime>> Methods { get; } = new List<SortMethod<TicketWorkingTime>>
        {
            new SortMethod<TicketWorkingTime>(() => TextResources.Default, null),
            new SortMethod<TicketWorkingTime>(() => TextResources.StartDate, items => items.GetOrderedEnumerable(i => i.StartDate)),
            new SortMethod<TicketWorkingTime>(() => TextResources.EndDate, items => items.GetOrderedEnumerable(i => i.EndDate)),
            new SortMethod<TicketWorkingTime>(() => TextResources.Duration, items => items.GetOrderedEnumerable(i => ( i.EndDate - i.StartDate ))),
            new SortMethod<TicketWorkingTime>(() => TextResources.Description, items => items.GetOrderedEnumerable(i => i.Description)),
            
        };
    }
}
