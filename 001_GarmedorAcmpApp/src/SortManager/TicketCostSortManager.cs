using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class TicketCostSortManager : ISortManager<TicketCost>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<TicketCost>> Methods { get; } = new List<SortMethod<TicketCost>>
        {
            new SortMethod<TicketCost>(() => TextResources.Default, null),
            new SortMethod<TicketCost>(() => TextResources.Category, (items) => items.GetOrderedEnumerable(item => item.Category)),
            new SortMethod<TicketCost>(() => TextResources.Date, (items) => items.GetOrderedEnumerable(item => item.CreationDate)),
            new SortMethod<TicketCost>(() => TextResources.Sum, (items) => items.GetOrderedEnumerable(item => item.Sum)),
        };
    }
}
