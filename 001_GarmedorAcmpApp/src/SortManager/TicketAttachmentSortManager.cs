using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class TicketAttachmentSortManager : ISortManager<TicketAttachmentInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<TicketAttachmentInfo>> Methods { get; } = new List<SortMethod<TicketAttachmentInfo>>
        {
            new SortMethod<TicketAttachmentInfo>(() => TextResources.Date, (items) => items.GetOrderedEnumerable(i => i.LinkedOn)),
            new SortMethod<TicketAttachmentInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(i => i.Name)),
            new SortMethod<TicketAttachmentInfo>(() => TextResources.FileSize, (items) => items.GetOrderedEnumerable(i => i.FileSize)),
        };
    }
}
