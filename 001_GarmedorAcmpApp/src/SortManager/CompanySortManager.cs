using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class CompanySortManager : ISortManager<CompanyInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<CompanyInfo>> Methods { get; } = new List<SortMethod<CompanyInfo>>
        {
            new SortMethod<CompanyInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.Name)),
        };
    }
}
