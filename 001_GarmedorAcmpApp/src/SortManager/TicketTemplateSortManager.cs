using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.SortManager
{
    /// <summary>
    /// Manager class sort all <see cref="TicketTemplate"/>
    /// </summary>
    /// <remarks>See <see cref="ISortManager{Item}"/>si.</remarks>
    public class TicketTemplateSortManager : ISortManager<TicketTemplate>
    {
        /// <summary>
        /// Gets the order methods available through this manager.
        /// </summary>
        public IReadOnlyCollection<SortMethod<TicketTemplate>> Methods { get; } = new List<SortMethod<TicketTemplate>>
        {
            new SortMethod<TicketTemplate>(() => TextResources.Name, items => items.GetOrderedEnumerable(x => x.Name))
        };
    }
}
