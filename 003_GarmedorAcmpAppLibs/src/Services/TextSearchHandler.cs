/*
 * Base for handlers whose subclasses fetch items in InternalSearch; Search then narrows that
 * result by the criteria's free text. It records the criteria as LastExecutedSearch. If no text is
 * given, it passes the result through. On success it keeps the items in which some property value
 * contains the text. On error it returns no items.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public abstract class TextSearchHandler<TInfo, TSearchCriteria> : ISearchHandler<TInfo, TSearchCriteria>
        where TInfo : AcmpData
        where TSearchCriteria : TextSearchCriteria
    {
        protected abstract Task<(ErrorCode, IEnumerable<TInfo>)> InternalSearch(TSearchCriteria searchCriteria);


        protected ILogger Logger { get; }

        
        public TextSearchHandler(ILogger logger)
        {
            Logger = logger;
        }

        public TSearchCriteria LastExecutedSearch { get; set; }

        public async Task<(ErrorCode, IEnumerable<TInfo>)> Search(TSearchCriteria searchCriteria)
        {
            using (Logger.TrackMethod(LogEntryLevel.Message))
            {
                var (err, response) = await InternalSearch(searchCriteria).ConfigureAwait(false);

                // This is set only after InternalSearch completes, so an exception leaves the
                // previous criteria in place.
                LastExecutedSearch = searchCriteria;

                // If the criteria are null or the text is blank, the unfiltered items and the
                // error code are returned as they are.
                if (string.IsNullOrWhiteSpace(searchCriteria?.Text))
                {
                    return (err, response);
                }

                if (err.IsSuccessful)
                {
                    // Uses reflection over the runtime type's public properties, skipping Id. An
                    // item matches when any non-null value's ToString contains the text, ignoring
                    // case; for example, the text "smi" matches a Name of "Smith".
                    bool func(TInfo x) => x.GetType().GetProperties().Where(c => c.Name != "Id").Any(p =>
                    {
                        var value = p.GetValue(x);
                        if (value == null)
                        {
                            return false;
                        }
                        return value.ToString().IndexOf(searchCriteria?.Text, System.StringComparison.OrdinalIgnoreCase) >= 0;
                    });
                    // Where is lazy, so the reflection runs only when the caller enumerates the
                    // result.
                    return (err, response.Where(func));
                }
                else
                {
                    // On failure the fetched items are dropped, and only the error code carries
                    // information.
                    return (err, Enumerable.Empty<TInfo>());
                }
            }
        }
    }
}
