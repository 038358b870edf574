/*
 * Offers two sort options for assets, by inventory number and by name, with labels taken from
 * TextResources and ordering done through OrderByExtensions.
 */
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.SortManager
{
    public class AssetSortManager : Libs.Interfaces.ISortManager<AssetInfo>
    {
        /// <summary>
        /// Created once per instance and kept for its lifetime; the list order, inventory number
        /// first, is the order in which callers enumerate the options.
        /// </summary>
        public IReadOnlyCollection<SortMethod<AssetInfo>> Methods { get; } = new List<SortMethod<AssetInfo>>
        {
            new SortMethod<AssetInfo>(
                () => TextResources.InventoryNumber,
                items => OrderByExtensions.GetOrderedEnumerable(items, x => x.InventoryNumber)),
            new SortMethod<AssetInfo>(
                () => TextResources.Name,
                items => OrderByExtensions.GetOrderedEnumerable(items, x => x.Name)),

        };
    }
}
