using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class AssetTypeSortManager : ISortManager<AssetTypeInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<AssetTypeInfo>> Methods { get; } = new List<SortMethod<AssetTypeInfo>>
        {
            new SortMethod<AssetTypeInfo>(() => TextResources.Path, (items) => items.GetOrderedEnumerable(x => x.FullPath)),
        };
    }
}
