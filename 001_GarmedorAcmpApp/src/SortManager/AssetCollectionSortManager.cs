/*
 * Supplies the sort options for asset collections through ISortManager: a single method, labelled
 * from TextResources.Path, that orders items by their FullPath through OrderByExtensions.
 */
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.SortManager
{
    public class AssetCollectionSortManager : Libs.Interfaces.ISortManager<AssetCollectionInfo>
    {
        /// <summary>
        /// Built once per instance by the property initializer; the label is passed as a delegate
        /// rather than a fixed string.
        /// </summary>
        public IReadOnlyCollection<SortMethod<AssetCollectionInfo>> Methods { get; } = new List<SortMethod<AssetCollectionInfo>>
        {
            new SortMethod<AssetCollectionInfo>(
                () => TextResources.Path,
                items => OrderByExtensions.GetOrderedEnumerable(items, x => x.FullPath))
        };
    }
}
