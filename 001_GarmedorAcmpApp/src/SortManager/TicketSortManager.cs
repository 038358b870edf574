using System.Collections.Generic;
using System.Globalization;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.SortManager
{
    /// <summary>
    /// Manager class sort all <see cref="TicketInfo"/>
    /// </summary>
    /// <remarks>See <see cref="ISortManager{Item}"/>si.</remarks>
    public class TicketSortManager : ISortManager<TicketInfo>
    {
        /// <summary>
        /// Gets the order methods available through this manager.
        /// </summary>
        public IReadOnlyCollection<SortMethod<TicketInfo>> Methods { get; } = new List<SortMethod<TicketInfo>>
        {
            new SortMethod<TicketInfo>(() => TextResources.Default, null),
            new SortMethod<TicketInfo>(() => "Ticket ID", items => items.GetOrderedEnumerable(x => x.IntTicketId)),
            new SortMethod<TicketInfo>(() => TextResources.Title, items => items.GetOrderedEnumerable(x => x.Name)),
            new SortMethod<TicketInfo>(() => TextResources.LastModified, items => items.GetOrderedEnumerable(x => x.LastModified)),
            new SortMethod<TicketInfo>(() => "Status", items => items.GetOrderedEnumerable(
                x => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? x.State.Caption_de : x.State.Caption_en)),
            new SortMethod<TicketInfo>(() => TextResources.Escalation , items => items.GetOrderedEnumerable(x => x.EscalationLevel))
        };
    }
}
