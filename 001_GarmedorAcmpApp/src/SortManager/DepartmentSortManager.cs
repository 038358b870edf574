using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class DepartmentSortManager : ISortManager<DepartmentInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<DepartmentInfo>> Methods { get; } = new List<SortMethod<DepartmentInfo>>
        {
            new SortMethod<DepartmentInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.Name)),
            new SortMethod<DepartmentInfo>(() => TextResources.Path, (items) => items.GetOrderedEnumerable(x => x.FullPath)),
        };
    }
}
