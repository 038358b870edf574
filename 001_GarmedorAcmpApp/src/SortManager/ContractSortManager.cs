using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class ContractSortManager : ISortManager<ContractInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<ContractInfo>> Methods { get; } = new List<SortMethod<ContractInfo>>
        {
            new SortMethod<ContractInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.Name)),
            new SortMethod<ContractInfo>(() => TextResources.Path, (items) => items.GetOrderedEnumerable(x => x.FullPath)),
        };
    }
}
