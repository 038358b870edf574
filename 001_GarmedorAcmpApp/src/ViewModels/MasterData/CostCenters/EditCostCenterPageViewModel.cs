/*
 * Saves changes to an existing cost center through the new-cost-center view model. It overrides
 * only the post-save step, so validation, commands, path handling and navigation are all
 * inherited.
 */
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.Data;
using Prism.Events;
using Prism.Navigation;

using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;

namespace Garmedor.Acmp.App.ViewModels.MasterData.CostCenters
{
    public class EditCostCenterPageViewModel : NewCostCenterPageViewModel
    {
        public EditCostCenterPageViewModel(INavigationService navigationService,
            DetailsViewModelOptions<CostCenterInfo, CostCenter> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService) :
            base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
            
        }

        /// <summary>
        /// Replaces the base step instead of extending it: base.AfterSave is not called, so only
        /// CostCenterChangedEvent is published with the item's Id, and CostCenterAddedEvent is not.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<CostCenterChangedEvent>().Publish(Item.Id);
        }
    }
}
