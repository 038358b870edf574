using Garmedor.Acmp.App.Converter;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.SortManager
{
    /// <inheritdoc />
    public class EmailSortManager : ISortManager<Email>
    {
        /// <inheritdoc />
        public IReadOnlyCollection<SortMethod<Email>> Methods { get; } = new List<SortMethod<Email>>
        {
            new SortMethod<Email>(() => TextResources.ErrorCode, (items) => items.GetOrderedEnumerable(x => x.ErrorCode)),
            new SortMethod<Email>(() => TextResources.Category, (items) => items.GetOrderedEnumerable(x => EmailCategoryToStringConverter.GetLocalizedString(x.Category))),
            new SortMethod<Email>(() => TextResources.Subject, (items) => items.GetOrderedEnumerable(x => x.Subject)),
            new SortMethod<Email>(() => TextResources.Created, (items) => items.GetOrderedEnumerable(x => x.CreationDate)),
            new SortMethod<Email>(() => TextResources.Receiver, (items) => items.GetOrderedEnumerable(x => string.Join(";", x.Recipient, x.CC, x.BCC)))
        };
    }
}
