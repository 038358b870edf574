using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class ContactSortManager : ISortManager<ContactInfo>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<ContactInfo>> Methods { get; } = new List<SortMethod<ContactInfo>>
        {
            new SortMethod<ContactInfo>(() => "E-Mail", (items) => items.GetOrderedEnumerable(x => x.Email)),
            new SortMethod<ContactInfo>(() => TextResources.Name, (items) => items.GetOrderedEnumerable(x => x.FullName)),
        };
    }
}
