/*
 * Shows the list of all cost centers and keeps it current through the event aggregator: any add,
 * change or delete event triggers a refresh. Adding and deleting depend on the server's command
 * versions. Adding also needs the add right, checked when the command runs. A tapped row opens the
 * cost center's detail page, and adding opens the new cost center page. Each override completes
 * its own step first and then calls the base implementation.
 */
using Garmedor.Acmp.App;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.MasterData.Handlers;
using Garmedor.Acmp.App.Views;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services.Dialogs;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    public class CostCentersPageViewModel :
        HierarchicalMasterDataViewModel<CostCenterInfo, CostCenter>
    {
        private readonly IRightGuard rightGuard;
        public CostCentersPageViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            Prism.Events.IEventAggregator eventAggregator,
            IRightGuard rightGuard,
            HierarchicalMasterDataViewModelOptions<CostCenterInfo, CostCenter> options)
            : base(navigationService, hardwareNavigation, options)
        {
            // The event payload (the id) is ignored; every add, change or delete reloads the whole
            // list.
            eventAggregator.GetEvent<CostCenterAddedEvent>().Subscribe(async (_) => { await Refresh(); });
            eventAggregator.GetEvent<CostCenterChangedEvent>().Subscribe(async (_) => { await Refresh(); });
            eventAggregator.GetEvent<CostCenterDeletedEvent>().Subscribe(async (_) => { await Refresh(); });

            this.rightGuard = rightGuard;
        }

        /// <summary>
        /// Adding is offered only when the server supports SaveCostCenters in version 1.
        /// </summary>
        protected override bool CanExecuteAddItemCommand()
        {
            return CommandVersionService.ContainsCommands(
                    (AcmpCommands.SaveCostCenters, 1));
        }

        /// <summary>
        /// Deleting is offered only when the server supports DeleteCostCenters in version 1.
        /// </summary>
        protected override bool CanExecuteDeleteCommand()
        {
            return CommandVersionService.ContainsCommands(
                    (AcmpCommands.DeleteCostCenters, 1));
        }

        protected override async Task OnItemTapped(CostCenterInfo item)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");

                // Navigation happens before the base handler runs.
                await NavigateAsync("CostCenterDetails", ("Id", item.Id));

                await base.OnItemTapped(item);
            }
        }

        protected override async Task OnAddItem()
        {
            using (Logger.TrackMethod())
            {
                // Without the add right, a NoRight dialog is shown, and neither the navigation nor
                // base.OnAddItem runs.
                if (!rightGuard.Check(Data.Constants.RightIds.AddRights[typeof(CostCenter)]))
                {
                    ShowDialog(TextResources.NoRight);
                    return;
                }
                await NavigateAsync("NewCostCenter");

                await base.OnAddItem();
            }
        }
    }
}
