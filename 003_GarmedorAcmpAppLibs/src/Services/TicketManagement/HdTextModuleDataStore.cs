/*
 * Serves helpdesk text modules from the loaded helpdesk settings instead of a per-item request.
 * GetItems loads the settings and returns their text module list, and GetItem reuses that list to
 * find one module by id, so both calls reload the settings each time.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.Data;

    public class HdTextModuleDataStore : IDataStore, IItemDataStore<TicketTextModule>, IItemsDataStore<TicketTextModuleInfo>
    {
        private readonly IHelpdeskSettings helpdeskSettings;

        public HdTextModuleDataStore(IHelpdeskSettings helpdeskSettings)
        {
            this.helpdeskSettings = helpdeskSettings;
        }

        public async Task<(ErrorCode, TicketTextModule)> GetItem(Guid id)
        {
            var result = await GetItems().ConfigureAwait(false);
            if (result.Item1.IsError)
            {
                return (result.Item1, null);
            }

            var module = result.items.FirstOrDefault(x => x.Id == id);
            // Each list entry is cast to TicketTextModule. No matching id gives
            // ErrorElementNotFound with a null item.
            return module != null ? (ErrorCode.Ok, (TicketTextModule)module) : (AcmpResultCode.ErrorElementNotFound, null);
        }

        public async Task<(ErrorCode, IEnumerable<TicketTextModuleInfo> items)> GetItems()
        {
            var error = await this.helpdeskSettings.LoadAsync().ConfigureAwait(false);
            if (error.IsError)
            {
                // A failed load returns an empty sequence, not null, so callers can enumerate the
                // result without a null check.
                return (error, Array.Empty<TicketTextModule>());
            }

            return (ErrorCode.Ok, this.helpdeskSettings.TextModules);
        }
    }
}
