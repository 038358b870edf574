/*
 * Provides the selection helper that picks a parent for a cost center. After a choice is made on
 * the "SelectCostCenter" page, the chosen Id and Name are copied onto the captured cost center
 * inside a logger-tracked scope. The work completes synchronously.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Prism.Commands;
using Garmedor.Logging;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.Prism;

namespace Garmedor.Acmp.App.ViewModels.MasterData.CostCenters
{
    public class SelectContexts
    {       
        public SelectContexts(CostCenter costCenter, ILogger logger)
        {  
            ParentCostCenter = new SelectContext(costCenter, "SelectCostCenter", data =>
            {
                using (logger.TrackMethod())
                {
                    costCenter.ParentId = data.Id;
                    costCenter.ParentName = data.Name;
                    return Task.CompletedTask;
                }
            });
        }

        #region Selection    

        public SelectContext ParentCostCenter { get; }
        #endregion
    }
}
