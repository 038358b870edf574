using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class MasterDataLinkSortManager : ISortManager<MasterDataContactLink>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<MasterDataContactLink>> Methods { get; } = new List<SortMethod<MasterDataContactLink>>
        {
            new SortMethod<MasterDataContactLink>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.Contact.Name)),
            new SortMethod<MasterDataContactLink>(() => TextResources.Responsibility, (items) => items.GetOrderedEnumerable(x => x.Responsibility))
        };
    }
}
