using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class LocationSortManager : ISortManager<LocationInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<LocationInfo>> Methods { get; } = new List<SortMethod<LocationInfo>>
        {
            new SortMethod<LocationInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.Name)),
            new SortMethod<LocationInfo>(() => TextResources.Path, (items) => items.GetOrderedEnumerable(x => x.FullPath)),
        };
    }
}
