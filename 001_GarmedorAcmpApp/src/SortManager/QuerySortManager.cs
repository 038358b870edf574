using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class QuerySortManager : ISortManager<QueryDataInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<QueryDataInfo>> Methods { get; } = new List<SortMethod<QueryDataInfo>>();
    }
}
