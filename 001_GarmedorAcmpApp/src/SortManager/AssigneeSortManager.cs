using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class AssigneeSortManager : ISortManager<AssigneeInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<AssigneeInfo>> Methods { get; } = new List<SortMethod<AssigneeInfo>>
        {
            new SortMethod<AssigneeInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.Name)),
        };
    }
}
