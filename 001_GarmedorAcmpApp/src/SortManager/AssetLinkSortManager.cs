/*
 * Supplies one sort option for asset links, ordering them by Name under a literal "Name" label
 * rather than a TextResources entry.
 */
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.SortManager
{
    public class AssetLinkSortManager : Libs.Interfaces.ISortManager<AssetLinkInfo>
    {
        /// <summary>
        /// Expression-bodied, so each read of Methods builds a new list and new SortMethod objects.
        /// </summary>
        public IReadOnlyCollection<SortMethod<AssetLinkInfo>> Methods => new List<SortMethod<AssetLinkInfo>>
        {
            new SortMethod<AssetLinkInfo>(
                () => "Name",
                items => OrderByExtensions.GetOrderedEnumerable(items, x => x.Name))
        };
    }
}
