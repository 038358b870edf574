using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class CostCenterSortManager : ISortManager<CostCenterInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<CostCenterInfo>> Methods { get; } = new List<SortMethod<CostCenterInfo>>
        {
            new SortMethod<CostCenterInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.Name)),
            new SortMethod<CostCenterInfo>(() => TextResources.Path, (items) => items.GetOrderedEnumerable(x => x.FullPath)),
        };
    }
}
