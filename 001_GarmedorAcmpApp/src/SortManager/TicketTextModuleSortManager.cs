using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.SortManager
{
    /// <summary>
    /// Manager class sort all <see cref="TicketTextModuleInfo"/>
    /// </summary>
    /// <remarks>See <see cref="ISortManager{Item}"/>si.</remarks>
    public class TicketTextModuleSortManager : ISortManager<TicketTextModuleInfo>
    {
        /// <summary>
        /// Gets the order methods available through this manager.
        /// </summary>
        public IReadOnlyCollection<SortMethod<TicketTextModuleInfo>> Methods { get; } = new List<SortMethod<TicketTextModuleInfo>>
        {
        };
    }
}
