using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class TicketCommentSortManager : ISortManager<TicketCommentInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<TicketCommentInfo>> Methods { get; } = new List<SortMethod<TicketCommentInfo>>();
    }
}
